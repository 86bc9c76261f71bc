# .asmx host stand-in (for IIS): serves 001_ACService on http://127.0.0.1:9001/WSAC/AC_Service.asmx
. "$RAIZ/stubs/AsmxHost/sitio.sh"
sitio_asmx ac001 9001 /WSAC "$RAIZ/001_ACService/AC_Service.asmx" "$RAIZ/001_ACService/Web.config" "$RAIZ/001_ACService/bin/Debug/net48"
