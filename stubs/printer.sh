#!/bin/sh
# Stand-in printer: a PDF printer through CUPS (Debian's cups and printer-driver-cups-pdf).
# Starts cupsd (there is no systemd here), adds the queue PDF and makes it the default.
# Printed pages land as PDF files in $HOME/PDF/.
set -e
pgrep -x cupsd > /dev/null || cupsd
sleep 1
lpadmin -p PDF -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd -E
lpadmin -d PDF
