# .asmx host stand-in: sitio_asmx NAME PORT VPATH FILES... BINFOLDER
# lays out the site $EST/NAME (the given files at its root, BINFOLDER's assemblies and AsmxHost.exe in bin/)
# and serves it on http://127.0.0.1:PORT/VPATH/ with AsmxHost.
# copia_cambiados FILES... FOLDER: copies only the files that differ from the folder's (ASP.NET restarts the site
# on every change of its bin/ or root).
copia_cambiados() {
  local f
  for f in "${@:1:$#-1}"; do
    cmp -s "$f" "${!#}/${f##*/}" || cp "$f" "${!#}/" || return 1
  done
}
sitio_asmx() {
  local nombre=$1 puerto=$2 vpath=$3; shift 3
  local bin=${!#} sitio host="$RAIZ/stubs/AsmxHost/bin/Debug/net48/AsmxHost.exe"
  sitio="$EST/$nombre"
  mkdir -p "$sitio/bin"
  copia_cambiados "${@:1:$#-1}" "$sitio" && copia_cambiados "$bin"/*.dll "$host" "$sitio/bin" || return 1
  arranca "$nombre" "$puerto" mono "$host" "$puerto" "$vpath" "$sitio"
}
