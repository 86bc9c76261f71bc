# Web payment gateway stand-in for 006_FenmeTor (sourced by servicios.sh start).
arranca pasarela-web 9006 mono "$RAIZ/stubs/PasarelaWeb/bin/Debug/net48/PasarelaWeb.exe" http://127.0.0.1:9006/
