# Stand-in for 010's PIN-entry device: a socat pty pair ($EST/pad010 is the PC's serial port), the pad
# simulator on the other end, control port 9210. SPED_PUERTOS maps any port name Terminal is given to it.
if ! abierto 9210; then
  rm -f "$EST/pad010" "$EST/pad010-sim"
  nohup socat pty,link="$EST/pad010",raw,echo=0 pty,link="$EST/pad010-sim",raw,echo=0 >"$EST/pad010-pty.log" 2>&1 &
  echo $! >"$EST/pad010-pty.pid"
  for _ in $(seq 50); do [ -e "$EST/pad010-sim" ] && [ -e "$EST/pad010" ] && break; sleep 0.1; done
fi
arranca pad010 9210 mono "$RAIZ/stubs/SimuladorPad010/bin/Debug/net48/SimuladorPad010.exe" 9210 "$EST/pad010-sim" "$EST/pad010" || return 1
# the pty of the running simulator (another checkout's when it was up first)
export SPED_PUERTOS="*=$(echo RUTA | socat - TCP:127.0.0.1:9210)"
