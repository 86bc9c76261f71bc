#!/usr/bin/env python3
"""Stand-in for the internet: an HTTP proxy on 127.0.0.1 that sends each host the suite's code names to the local
stand-in serving it, as listed in the file `destinos` beside this script (one line a host:
`host[:port] 127.0.0.1:localport`; read again on every request). Plain HTTP is forwarded as it is; for https
(CONNECT) the proxy answers TLS itself with a certificate for that host, signed by a local CA that servicio.sh makes
and adds to Mono's user trust store, and forwards the plain HTTP to the local port, with the Host header naming it. Unknown hosts get 502.
Usage: proxy.py PORT STATE_DIR"""
import os, socket, ssl, subprocess, sys, threading

AQUI = os.path.dirname(os.path.abspath(__file__))
PUERTO, ESTADO = int(sys.argv[1]), sys.argv[2]
candado = threading.Lock()


def destinos():
    tabla = {}
    with open(os.path.join(AQUI, 'destinos')) as f:
        for linea in f:
            partes = linea.split('#')[0].split()
            if len(partes) == 2:
                host, destino = partes
                h, _, p = destino.rpartition(':')
                tabla[host.lower()] = (h, int(p))
    return tabla


def busca(host, puerto):
    tabla = destinos()
    return tabla.get('%s:%d' % (host.lower(), puerto)) or tabla.get(host.lower())


def certificado(host):
    """The certificate for host, made on first use and signed by the local CA."""
    base = os.path.join(ESTADO, host)
    with candado:
        if not os.path.exists(base + '.pem'):
            ext = base + '.ext'
            with open(ext, 'w') as f:
                f.write('subjectAltName=DNS:%s\nextendedKeyUsage=serverAuth\n' % host)
            subprocess.run(['openssl', 'req', '-newkey', 'rsa:2048', '-nodes', '-keyout', base + '.key',
                            '-out', base + '.csr', '-subj', '/CN=' + host], check=True, capture_output=True)
            subprocess.run(['openssl', 'x509', '-req', '-in', base + '.csr', '-CA', os.path.join(ESTADO, 'ca.pem'),
                            '-CAkey', os.path.join(ESTADO, 'ca.key'), '-CAcreateserial', '-days', '825',
                            '-out', base + '.pem', '-extfile', ext], check=True, capture_output=True)
    return base + '.pem', base + '.key'


def bombea(origen, destino):
    try:
        while True:
            datos = origen.recv(65536)
            if not datos:
                break
            destino.sendall(datos)
    except OSError:
        pass
    finally:
        for s in (origen, destino):
            try:
                s.shutdown(socket.SHUT_RDWR)
            except OSError:
                pass


def lee_encabezado(s):
    datos = b''
    while b'\r\n\r\n' not in datos:
        parte = s.recv(65536)
        if not parte:
            return None, b''
        datos += parte
    encabezado, _, resto = datos.partition(b'\r\n\r\n')
    return encabezado, resto


def reenvia(cliente, encabezado, resto, esquema):
    """Sends one request (and what follows on the connection) to the local stand-in of its host."""
    lineas = encabezado.split(b'\r\n')
    metodo, url, version = lineas[0].split(b' ', 2)
    url = url.decode()
    host = [l.split(b':', 1)[1].strip().decode() for l in lineas[1:] if l.lower().startswith(b'host:')]
    if url.startswith('http://'):
        hostport, _, ruta = url[7:].partition('/')
        ruta = '/' + ruta
    else:
        hostport, ruta = (host[0] if host else ''), url
    h, _, p = hostport.partition(':')
    destino = busca(h, int(p) if p else (443 if esquema == 'https' else 80))
    if not destino:
        cliente.sendall(b'HTTP/1.1 502 Bad Gateway\r\nContent-Length: 0\r\nConnection: close\r\n\r\n')
        cliente.close()
        return
    servidor = socket.create_connection(destino)
    # The stand-in sees itself as the host (a local HTTP listener answers its own name only).
    lineas = [b'Host: %s:%d' % (destino[0].encode(), destino[1]) if l.lower().startswith(b'host:') else l for l in lineas[1:]]
    servidor.sendall(b' '.join([metodo, ruta.encode(), version]) + b'\r\n' + b'\r\n'.join(lineas) + b'\r\n\r\n' + resto)
    threading.Thread(target=bombea, args=(servidor, cliente), daemon=True).start()
    bombea(cliente, servidor)


def atiende(cliente):
    try:
        encabezado, resto = lee_encabezado(cliente)
        if encabezado is None:
            return
        if encabezado.startswith(b'CONNECT '):
            hostport = encabezado.split(b' ')[1].decode()
            h, _, p = hostport.partition(':')
            if not busca(h, int(p or 443)):
                cliente.sendall(b'HTTP/1.1 502 Bad Gateway\r\n\r\n')
                return
            cliente.sendall(b'HTTP/1.1 200 Connection established\r\n\r\n')
            contexto = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
            contexto.load_cert_chain(*certificado(h))
            tls = contexto.wrap_socket(cliente, server_side=True)
            encabezado, resto = lee_encabezado(tls)
            if encabezado is not None:
                # Host and port of the tunnel decide the stand-in.
                reenvia(tls, encabezado.replace(encabezado.split(b'\r\n')[0],
                                                encabezado.split(b'\r\n')[0].replace(b' /', b' http://' + hostport.encode() + b'/', 1), 1),
                        resto, 'https')
        else:
            reenvia(cliente, encabezado, resto, 'http')
    except Exception as e:
        print('proxy:', repr(e), flush=True)
    finally:
        cliente.close()


def main():
    servidor = socket.socket()
    servidor.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    servidor.bind(('127.0.0.1', PUERTO))
    servidor.listen(64)
    while True:
        cliente, _ = servidor.accept()
        threading.Thread(target=atiende, args=(cliente,), daemon=True).start()


if __name__ == '__main__':
    main()
