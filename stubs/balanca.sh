#!/bin/bash
# Stand-in for the scale: makes a pseudo-terminal at PATH with socat and answers each ENQ (0x05)
# with STX, WEIGHT, ETX. WEIGHT is in grams as digits (01250 is 1.250 kg); letters mean unstable.
# Usage: stubs/balanca.sh PATH WEIGHT    (for example: stubs/balanca.sh COM1 01250)
if [ "$1" = --responder ]; then
    while IFS= read -r -d '' -n 1 c; do
        [ "$c" = $'\x05' ] && printf '\x02%s\x03' "$2"
    done
    exit
fi
exec socat pty,link="$1",raw,echo=0 EXEC:"bash $0 --responder $2"
