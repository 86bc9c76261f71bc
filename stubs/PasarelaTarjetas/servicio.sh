# Card gateway stand-in for 004_LanteTixmerchantware (sourced by servicios.sh start).
arranca pasarela-tarjetas 9004 mono "$RAIZ/stubs/PasarelaTarjetas/bin/Debug/net48/PasarelaTarjetas.exe" \
  http://127.0.0.1:9004/TXRetail31.asmx
