# Stand-in for 010's card gateway: HTTP on 127.0.0.1:9010, store id tienda010, API token clave010.
arranca gateway010 9010 mono "$RAIZ/stubs/SimuladorGateway010/bin/Debug/net48/SimuladorGateway010.exe" 9010 tienda010 clave010
