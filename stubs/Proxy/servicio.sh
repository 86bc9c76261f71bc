# Sourced by servicios.sh start: the host-mapping proxy (stand-in for the internet) on 127.0.0.1:$PROXY_PUERTO (3128).
# Each CA made gets a name of its own (this checkout's path's checksum and the time it is made): Mono's trust store files
# a CA under its name's hash, so a new CA with an old one's name would put the old one out and then itself.
mkdir -p "$EST/proxy"
if [ ! -e "$EST/proxy/ca.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -keyout "$EST/proxy/ca.key" -out "$EST/proxy/ca.pem" -days 3650 \
    -subj "/CN=Suite POS stand-in CA $(cksum <<<"$RAIZ" | cut -d' ' -f1) $(date +%s%N)" >/dev/null 2>&1 && cert-sync --user "$EST/proxy/ca.pem" >/dev/null
fi
arranca proxy $PROXY_PUERTO /usr/bin/python3 "$RAIZ/stubs/Proxy/proxy.py" $PROXY_PUERTO "$EST/proxy"
