# Stand-in for 003_BraraRa's remote switch (SwitchISO, port 9003; a git worktree, one of several checkouts side by
# side, gets a port of its own) and the client settings it reads from HKLM\SOFTWARE\BriveZo\Cliente (Mono's registry
# under $MONO_REGISTRY_PATH).
SWITCHISO_PUERTO=9003
[ -f "$RAIZ/.git" ] && SWITCHISO_PUERTO=$(( 24000 + $(cksum <<<"$RAIZ" | cut -d' ' -f1) % 800 ))
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$EST/registro}"
mkdir -p "$MONO_REGISTRY_PATH/LocalMachine/software/brivezo/cliente"
cat >"$MONO_REGISTRY_PATH/LocalMachine/software/brivezo/cliente/values.xml" <<XML
<values>
<value name="Host" type="string">127.0.0.1</value>
<value name="Port" type="string">$SWITCHISO_PUERTO</value>
<value name="Timeout" type="string">3000</value>
<value name="Version" type="string">0</value>
</values>
XML
arranca switchiso $SWITCHISO_PUERTO mono "$RAIZ/stubs/SwitchISO/bin/Debug/net48/SwitchISO.exe" $SWITCHISO_PUERTO
