# Stand-in for 013's bank pin pad and bank host: a socat pty pair ($EST/pinpad013 is the PC's serial
# port), the simulator on the other end, control port 9213 (a git worktree: a port of its own, PINPAD013_PUERTO).
# PINPAD_PUERTOS maps any port name to it.
PINPAD013_PUERTO=9213
[ -f "$RAIZ/.git" ] && PINPAD013_PUERTO=$(( 28000 + $(cksum <<<"$RAIZ" | cut -d' ' -f1) % 800 ))
export PINPAD013_PUERTO
if ! abierto $PINPAD013_PUERTO; then
  rm -f "$EST/pinpad013" "$EST/pinpad013-sim"
  nohup socat pty,link="$EST/pinpad013",raw,echo=0 pty,link="$EST/pinpad013-sim",raw,echo=0 >"$EST/pinpad013-pty.log" 2>&1 &
  echo $! >"$EST/pinpad013-pty.pid"
  for _ in $(seq 50); do [ -e "$EST/pinpad013-sim" ] && [ -e "$EST/pinpad013" ] && break; sleep 0.1; done
fi
arranca pinpad013 $PINPAD013_PUERTO mono "$RAIZ/stubs/SimuladorPinPad013/bin/Debug/net48/SimuladorPinPad013.exe" $PINPAD013_PUERTO "$EST/pinpad013-sim" "$EST/pinpad013" || return 1
# the pty of the running simulator (another checkout's when it was up first)
export PINPAD_PUERTOS="*=$(echo RUTA | socat - TCP:127.0.0.1:$PINPAD013_PUERTO)"
