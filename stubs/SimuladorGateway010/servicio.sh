# Stand-in for 010's card gateway: HTTP on 127.0.0.1:9010 (a git worktree: a port of its own, GATEWAY010_PUERTO),
# store id tienda010, API token clave010.
GATEWAY010_PUERTO=9010
[ -f "$RAIZ/.git" ] && GATEWAY010_PUERTO=$(( 26000 + $(cksum <<<"$RAIZ" | cut -d' ' -f1) % 800 ))
export GATEWAY010_PUERTO
arranca gateway010 $GATEWAY010_PUERTO mono "$RAIZ/stubs/SimuladorGateway010/bin/Debug/net48/SimuladorGateway010.exe" $GATEWAY010_PUERTO tienda010 clave010
