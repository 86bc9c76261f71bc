# Stand-in for 010's PIN-entry device: a socat pty pair ($EST/pad010 is the PC's serial port), the pad
# simulator on the other end, control port 9210 (a git worktree: a port of its own, PAD010_PUERTO).
# SPED_PUERTOS maps any port name Terminal is given to it.
PAD010_PUERTO=9210
[ -f "$RAIZ/.git" ] && PAD010_PUERTO=$(( 27000 + $(cksum <<<"$RAIZ" | cut -d' ' -f1) % 800 ))
export PAD010_PUERTO
if ! abierto $PAD010_PUERTO; then
  rm -f "$EST/pad010" "$EST/pad010-sim"
  nohup socat pty,link="$EST/pad010",raw,echo=0 pty,link="$EST/pad010-sim",raw,echo=0 >"$EST/pad010-pty.log" 2>&1 &
  echo $! >"$EST/pad010-pty.pid"
  for _ in $(seq 50); do [ -e "$EST/pad010-sim" ] && [ -e "$EST/pad010" ] && break; sleep 0.1; done
fi
arranca pad010 $PAD010_PUERTO mono "$RAIZ/stubs/SimuladorPad010/bin/Debug/net48/SimuladorPad010.exe" $PAD010_PUERTO "$EST/pad010-sim" "$EST/pad010" || return 1
# the pty of the running simulator (another checkout's when it was up first)
export SPED_PUERTOS="*=$(echo RUTA | socat - TCP:127.0.0.1:$PAD010_PUERTO)"
