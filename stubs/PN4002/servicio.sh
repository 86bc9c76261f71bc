# Stand-ins for 008_NorviDor's pin-pad SDK: the bank / airtime host (Banco, port 9008) and the pin pad (PinPad on a
# socat pty linked as /dev/ttyUSB9, a serial port the SDK's discovery scans). The card the customer presents is the
# first line of $EST/pinpad/tarjeta (the default card when missing; NINGUNA for none).
# A git worktree (several checkouts side by side) gets a bank port and a pad port of its own; PN4002_PUERTOS tells
# the SDK stand-in which serial ports are this checkout's.
BANCO008_PUERTO=9008 PN4002_PUERTOS=/dev/ttyUSB9
[ -f "$RAIZ/.git" ] && BANCO008_PUERTO=$(( 25000 + $(cksum <<<"$RAIZ" | cut -d' ' -f1) % 800 )) \
  PN4002_PUERTOS=/dev/ttyUSB$(( 10 + $(cksum <<<"$RAIZ" | cut -d' ' -f1) % 90 ))
export BANCO008_PUERTO PN4002_PUERTOS
arranca banco008 $BANCO008_PUERTO mono "$RAIZ/stubs/PN4002/Banco/bin/Debug/net48/Banco.exe" $BANCO008_PUERTO "$RAIZ/stubs/PN4002/Banco/tarjetas.txt"
mkdir -p "$EST/pinpad"
if ! { [ -e "$EST/pinpad008.pid" ] && kill -0 "$(cat "$EST/pinpad008.pid")" 2>/dev/null && [ -e "$PN4002_PUERTOS" ]; }; then
  nohup socat PTY,link=$PN4002_PUERTOS,raw,echo=0 \
    EXEC:"mono $RAIZ/stubs/PN4002/PinPad/bin/Debug/net48/PinPad.exe $EST/pinpad/tarjeta" >"$EST/pinpad008.log" 2>&1 &
  echo $! >"$EST/pinpad008.pid"
  for _ in $(seq 50); do [ -e "$PN4002_PUERTOS" ] && break; sleep 0.1; done
fi
