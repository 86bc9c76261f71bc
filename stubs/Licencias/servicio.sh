# Sourced by servicios.sh start: the licence-service stand-in (always refuses) on 127.0.0.1:9318.
arranca licencias 9318 mono "$RAIZ/stubs/Licencias/bin/Debug/net48/Licencias.exe" 9318
