# Stand-in for the ticket printer: a raw CUPS queue TICKETS whose device is a socket on 127.0.0.1:9223,
# where socat appends every job to $EST/tickets.txt. A git worktree (several checkouts side by side) gets a queue
# TICKETS_N and a port of its own; IMPRESORA_TICKETS names the queue.
IMPRESORA_TICKETS=TICKETS IMPRESORA_PUERTO=9223
[ -f "$RAIZ/.git" ] && IMPRESORA_PUERTO=$(( 29000 + $(cksum <<<"$RAIZ" | cut -d' ' -f1) % 800 )) \
  IMPRESORA_TICKETS=TICKETS_$(( $(cksum <<<"$RAIZ" | cut -d' ' -f1) % 800 ))
export IMPRESORA_TICKETS
arranca impresora $IMPRESORA_PUERTO socat -u TCP-LISTEN:$IMPRESORA_PUERTO,bind=127.0.0.1,reuseaddr,fork OPEN:"$EST/tickets.txt",creat,append || return 1
lpstat -p $IMPRESORA_TICKETS >/dev/null 2>&1 || lpadmin -p $IMPRESORA_TICKETS -E -v socket://127.0.0.1:$IMPRESORA_PUERTO 2>/dev/null
