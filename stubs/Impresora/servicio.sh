# Stand-in for the ticket printer: a raw CUPS queue TICKETS whose device is a socket on 127.0.0.1:9223,
# where socat appends every job to $EST/tickets.txt.
arranca impresora 9223 socat -u TCP-LISTEN:9223,bind=127.0.0.1,reuseaddr,fork OPEN:"$EST/tickets.txt",creat,append || return 1
lpstat -p TICKETS >/dev/null 2>&1 || lpadmin -p TICKETS -E -v socket://127.0.0.1:9223 2>/dev/null
