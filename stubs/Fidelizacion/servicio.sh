# Loyalty service stand-in for 005_CyvaTec (sourced by servicios.sh start).
arranca fidelizacion 9005 mono "$RAIZ/stubs/Fidelizacion/bin/Debug/net48/ServicioFidelizacion.exe" \
  http://127.0.0.1:9005/LoyaltyService/LoyaltyService.svc
