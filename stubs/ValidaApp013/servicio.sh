# Stand-in for 013's validity (licence) service: WCF on 127.0.0.1:9013, always refuses (host in stubs/Proxy/destinos).
arranca validaapp013 9013 mono "$RAIZ/stubs/ValidaApp013/bin/Debug/net48/ValidaApp013.exe" 9013
