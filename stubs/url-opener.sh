#!/bin/sh
# Stand-in for the desktop's URL opener. Mono 6.8's Process.Start(url) runs a program on PATH whose
# path is the URL itself; linked there as <dir>/http:/host/path, this script rebuilds the URL from
# its own name ($0) and hands it to $BROWSER, or to xdg-open.
rest=${0#*http:}
rest=${rest#/}
rest=${rest#/}
exec ${BROWSER:-xdg-open} "http://$rest"
