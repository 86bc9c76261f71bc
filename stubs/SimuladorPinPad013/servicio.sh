# Stand-in for 013's bank pin pad and bank host: a socat pty pair ($EST/pinpad013 is the PC's serial
# port), the simulator on the other end, control port 9213. PINPAD_PUERTOS maps any port name to it.
if ! abierto 9213; then
  rm -f "$EST/pinpad013" "$EST/pinpad013-sim"
  nohup socat pty,link="$EST/pinpad013",raw,echo=0 pty,link="$EST/pinpad013-sim",raw,echo=0 >"$EST/pinpad013-pty.log" 2>&1 &
  echo $! >"$EST/pinpad013-pty.pid"
  for _ in $(seq 50); do [ -e "$EST/pinpad013-sim" ] && [ -e "$EST/pinpad013" ] && break; sleep 0.1; done
fi
arranca pinpad013 9213 mono "$RAIZ/stubs/SimuladorPinPad013/bin/Debug/net48/SimuladorPinPad013.exe" 9213 "$EST/pinpad013-sim" "$EST/pinpad013" || return 1
# the pty of the running simulator (another checkout's when it was up first)
export PINPAD_PUERTOS="*=$(echo RUTA | socat - TCP:127.0.0.1:9213)"
