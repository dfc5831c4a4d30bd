#!/bin/bash
# Stand-in: starts (or stops) a serial bus with stand-in R5 boards, for the program to find.
#   eval "$(stubs/bus/bus.sh start [NUMBERS [DESCRIPTOR_FILE]])"
#   stubs/bus/bus.sh stop
# start builds the pty shim and the stand-in board (gcc) into $R5BUS (default /tmp/r5bus),
# starts socat with a pty pair whose program end is /dev/ttyUSB_R5 (a name that
# SerialPort.GetPortNames lists; root is needed to make it), then the board on the other end
# with the board numbers present (default "1,2") and the hardware descriptor (default: the first
# profile in data/hardware). It prints on stdout what the program needs set, the shim that
# lets Mono's SerialPort open a pty:  export LD_PRELOAD=$R5BUS/ptyshim.so
set -u
here="$(cd "$(dirname "$0")" && pwd)"
dir="${R5BUS:-/tmp/r5bus}"
link=/dev/ttyUSB_R5

stop() {
    for f in "$dir/board.pid" "$dir/socat.pid"; do
        [ -f "$f" ] && kill "$(cat "$f")" 2>/dev/null
        rm -f "$f"
    done
}

case "${1:-}" in
start)
    numbers="${2:-1,2}"
    descriptor="${3:-$(ls "$here"/../../data/hardware/*.txt 2>/dev/null | head -n 1)}"
    if [ -z "$descriptor" ] || [ ! -f "$descriptor" ]; then echo "bus.sh: no hardware descriptor file" >&2; exit 1; fi
    mkdir -p "$dir"
    stop
    gcc -shared -fPIC -o "$dir/ptyshim.so" "$here/ptyshim.c" -ldl || exit 1
    gcc -O1 -o "$dir/board" "$here/board.c" || exit 1
    socat pty,raw,echo=0,link=$link pty,raw,echo=0,link="$dir/board-end" </dev/null >"$dir/socat.log" 2>&1 &
    echo $! >"$dir/socat.pid"
    for i in $(seq 50); do [ -e $link ] && [ -e "$dir/board-end" ] && break; sleep 0.1; done
    [ -e $link ] || { echo "bus.sh: socat made no $link" >&2; stop; exit 1; }
    "$dir/board" "$dir/board-end" "$descriptor" "$numbers" </dev/null >"$dir/board.log" 2>&1 &
    echo $! >"$dir/board.pid"
    sleep 0.2
    kill -0 "$(cat "$dir/board.pid")" 2>/dev/null || { cat "$dir/board.log" >&2; stop; exit 1; }
    echo "bus.sh: boards $numbers on $link, descriptor $descriptor" >&2
    echo "export LD_PRELOAD=$dir/ptyshim.so"
    ;;
stop)
    stop
    ;;
*)
    echo "usage: $0 start [NUMBERS [DESCRIPTOR_FILE]] | stop" >&2
    exit 2
    ;;
esac
