# Sourced by servicios.sh start: the CFDi stamping-broker stand-in on 127.0.0.1:9218.
arranca brokercfdi 9218 mono "$RAIZ/stubs/BrokerCFDi/bin/Debug/net48/BrokerCFDi.exe" 9218 "$RAIZ/stubs/BrokerCFDi/usuarios.txt" "$EST/brokercfdi"
