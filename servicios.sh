#!/usr/bin/env bash
# The suite's services on 127.0.0.1, for the jobs, the start commands and the tests.
#   servicios.sh start          MariaDB (3307, lower_case_table_names=1, every part's db/*.sql loaded),
#                               FTP (2121, over .servicios/ftp), CUPS with a PDF queue, and each stand-in
#                               of stubs/*/servicio.sh
#   servicios.sh stop           stops what this tree started
#   servicios.sh run CMD...     runs CMD with the suite's environment (ODBC DSNs, MONO_IOMAP, culture)
#   servicios.sh test [ARGS]    builds every part, starts the services, runs the tests (ARGS go to the xunit
#                               console, e.g. -class NAME), stops what it started
set -u
RAIZ=$(cd "$(dirname "$0")" && pwd)
EST="$RAIZ/.servicios"
mkdir -p "$EST"
export ODBCSYSINI="$RAIZ/odbc" ODBCINI="$RAIZ/odbc/odbc.ini" MONO_IOMAP=all LANG=C.UTF-8 LC_ALL=C.UTF-8
export SUITE_RAIZ="$RAIZ" SUITE_SERVICIOS="$EST"
DB_PUERTO=3307 FTP_PUERTO=2121
# The host-mapping proxy (stubs/Proxy): 3128, or a port of this tree's own when several checkouts run side by side.
PROXY_PUERTO=${PROXY_PUERTO:-3128}
[ -f "$RAIZ/.git" ] && PROXY_PUERTO=$(( 3129 + $(cksum <<<"$RAIZ" | cut -d' ' -f1) % 800 ))  # a git worktree
red() { # the jobs reach the hosts their code names through the proxy; the builds do not
  export http_proxy=http://127.0.0.1:$PROXY_PUERTO https_proxy=http://127.0.0.1:$PROXY_PUERTO no_proxy=127.0.0.1,localhost
}
MYSQL="mariadb -h127.0.0.1 -P$DB_PUERTO -upos -ppos"

abierto() { (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; }
espera() { # puerto segundos
  for _ in $(seq $(( $2 * 10 ))); do abierto "$1" && return 0; sleep 0.1; done
  echo "no responde el puerto $1" >&2; return 1
}
# arranca NOMBRE PUERTO COMANDO...: starts COMANDO in the background unless PUERTO already answers.
arranca() {
  local nombre=$1 puerto=$2; shift 2
  abierto "$puerto" && return 0
  nohup "$@" >"$EST/$nombre.log" 2>&1 &
  echo $! >"$EST/$nombre.pid"
  espera "$puerto" 60
}

inicia_mariadb() { # [nuevo]: loads the schemas only when it starts the server
  local nuevo=${1:-}
  if ! abierto $DB_PUERTO; then
    nuevo=1
    if [ ! -d "$EST/mariadb/mysql" ]; then
      mariadb-install-db --no-defaults --datadir="$EST/mariadb" --user=root --lower-case-table-names=1 \
        --auth-root-authentication-method=normal >"$EST/mariadb-install.log" 2>&1 || return 1
    fi
    arranca mariadb $DB_PUERTO mariadbd --no-defaults --datadir="$EST/mariadb" --socket="$EST/mariadb.sock" \
      --port=$DB_PUERTO --bind-address=127.0.0.1 --user=root --lower-case-table-names=1 || return 1
    mariadb --no-defaults -S "$EST/mariadb.sock" -uroot -e \
      "CREATE USER IF NOT EXISTS 'pos'@'%' IDENTIFIED BY 'pos'; CREATE USER IF NOT EXISTS 'pos'@'localhost' IDENTIFIED BY 'pos';
       GRANT ALL ON *.* TO 'pos'@'%' WITH GRANT OPTION; GRANT ALL ON *.* TO 'pos'@'localhost' WITH GRANT OPTION;" || return 1
  fi
  [ -n "$nuevo" ] || return 0
  local f
  for f in "$RAIZ"/[0-9]*/db/*.sql; do
    [ -e "$f" ] || continue
    $MYSQL <"$f" || { echo "falla al cargar $f" >&2; return 1; }
  done
}

inicia_ftp() {
  mkdir -p "$EST/ftp"
  arranca ftp $FTP_PUERTO /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p $FTP_PUERTO -d "$EST/ftp" -u pos -P pos -w
}

inicia_cups() {
  if ! lpstat -r 2>/dev/null | grep -q "is running"; then
    cupsd || return 1
    for _ in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.1; done
  fi
  lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null || return 1
  lpadmin -d PDF
}

inicia() { # [siempre]: reload the schemas even if MariaDB was already running
  inicia_mariadb "${1:-}" || return 1
  inicia_ftp || return 1
  inicia_cups || return 1
  local f
  for f in "$RAIZ"/stubs/*/servicio.sh; do
    [ -e "$f" ] || continue
    . "$f" || { echo "falla $f" >&2; return 1; }
  done
}

detiene() { # [except FILE]: leaves running what FILE lists (what was up before)
  local p
  for p in "$EST"/*.pid; do
    [ -e "$p" ] || continue
    [ -n "${2:-}" ] && grep -qxF "$p" "$2" && continue
    kill "$(cat "$p")" 2>/dev/null
    rm -f "$p"
  done
}

prueba() {
  ( cd "$RAIZ" && dotnet build Suite.sln -nologo -v q ) || return 1
  ls "$EST"/*.pid >"$EST/antes" 2>/dev/null
  inicia siempre || { detiene except "$EST/antes"; return 1; }
  red
  local xunit salida
  xunit=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
  salida="$EST/pruebas.txt"
  xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" timeout 2400 mono "$xunit" "$RAIZ/tests/bin/Debug/net48/Pruebas.dll" -parallel none -noshadow -appdomains denied "$@" 2>&1 | tee "$salida"
  local rc=${PIPESTATUS[0]}
  detiene except "$EST/antes"
  local total fallas
  total=$(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$salida" | tail -1)
  if [ -z "$total" ]; then echo "0 passed, 1 failed"; return 1; fi
  set -- $total
  echo "$(( $1 - $2 - $3 - $4 )) passed, $(( $2 + $3 )) failed"
  return $rc
}

case "${1:-}" in
  start) inicia siempre ;;
  stop) detiene ;;
  run) shift; inicia >/dev/null || exit 1; red; exec "$@" ;;
  test) shift; prueba "$@" ;;
  *) echo "uso: $0 start|stop|run CMD...|test"; exit 2 ;;
esac
