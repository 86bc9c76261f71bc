# Carriers web-service stand-in for 024_JalbeVia, on http://127.0.0.1:9024/JalbeViaPDS.asmx (served by stubs/AsmxHost)
. "$RAIZ/stubs/AsmxHost/sitio.sh"
sitio_asmx pds024 9024 / "$RAIZ/stubs/JalbeViaPDS/JalbeViaPDS.asmx" "$RAIZ/stubs/JalbeViaPDS/datos.xml" "$RAIZ/stubs/JalbeViaPDS/bin/Debug/net48"
