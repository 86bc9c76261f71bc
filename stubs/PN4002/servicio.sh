# Stand-ins for 008_NorviDor's pin-pad SDK: the bank / airtime host (Banco, port 9008) and the pin pad (PinPad on a
# socat pty linked as /dev/ttyUSB9, a serial port the SDK's discovery scans). The card the customer presents is the
# first line of $EST/pinpad/tarjeta (the default card when missing; NINGUNA for none).
arranca banco008 9008 mono "$RAIZ/stubs/PN4002/Banco/bin/Debug/net48/Banco.exe" 9008 "$RAIZ/stubs/PN4002/Banco/tarjetas.txt"
mkdir -p "$EST/pinpad"
if ! { [ -e "$EST/pinpad008.pid" ] && kill -0 "$(cat "$EST/pinpad008.pid")" 2>/dev/null && [ -e /dev/ttyUSB9 ]; }; then
  nohup socat PTY,link=/dev/ttyUSB9,raw,echo=0 \
    EXEC:"mono $RAIZ/stubs/PN4002/PinPad/bin/Debug/net48/PinPad.exe $EST/pinpad/tarjeta" >"$EST/pinpad008.log" 2>&1 &
  echo $! >"$EST/pinpad008.pid"
  for _ in $(seq 50); do [ -e /dev/ttyUSB9 ] && break; sleep 0.1; done
fi
