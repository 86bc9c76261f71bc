# Sourced by servicios.sh start: the payments-record WCF stand-in on 127.0.0.1:9100.
arranca serviciomp 9100 mono "$RAIZ/stubs/ServicioMP/bin/Debug/net48/ServicioMP.exe" 9100
