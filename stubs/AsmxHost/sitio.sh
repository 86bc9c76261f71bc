# .asmx host stand-in: sitio_asmx NAME PORT VPATH FILES... BINFOLDER
# lays out the site $EST/NAME (the given files at its root, BINFOLDER's assemblies and AsmxHost.exe in bin/)
# and serves it on http://127.0.0.1:PORT/VPATH/ with AsmxHost.
sitio_asmx() {
  local nombre=$1 puerto=$2 vpath=$3; shift 3
  local bin=${!#} sitio host="$RAIZ/stubs/AsmxHost/bin/Debug/net48/AsmxHost.exe"
  sitio="$EST/$nombre"
  mkdir -p "$sitio/bin"
  cp "${@:1:$#-1}" "$sitio/" && cp "$bin"/*.dll "$host" "$sitio/bin/" || return 1
  arranca "$nombre" "$puerto" mono "$host" "$puerto" "$vpath" "$sitio"
}
