#!/bin/bash
# Stand-in for the repeater device: the far end of a virtual serial line made by socat.
# The program's end is a pseudo-terminal linked as $1 (default /dev/ttyUSB0, a name that Mono's
# SerialPort.GetPortNames() lists), kept across close and reopen (ignoreeof); each write that
# reaches the device is printed in hex (socat -x).
exec socat -x -u pty,raw,echo=0,link="${1:-/dev/ttyUSB0}",ignoreeof OPEN:/dev/null
