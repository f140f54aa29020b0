#!/bin/bash
# Sourced by scripts/test.sh and scripts/start.sh: starts what the program needs on this machine.
# PostgreSQL on 127.0.0.1 with the elvario database (created from the shipped schema when missing),
# Xvfb when no display is set, and cups with the cups-pdf printer "PDF" standing in for a printer.
ver=$(ls /etc/postgresql | sort -n | tail -1)
pg_ctlcluster "$ver" main status >/dev/null 2>&1 || pg_ctlcluster "$ver" main start
if ! su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname='elvario'\"" | grep -q 1; then
    su postgres -c "psql -qc \"CREATE ROLE elvario LOGIN PASSWORD 'elvario'\"" 2>/dev/null
    su postgres -c "createdb -E UTF8 -T template0 -O elvario elvario"
fi
if [ -f ElvaRio/Database/ElvaRio.sql ] && ! PGPASSWORD=elvario psql -h 127.0.0.1 -U elvario elvario -tAc "SELECT to_regclass('employees')" | grep -q employees; then
    PGPASSWORD=elvario psql -q -h 127.0.0.1 -U elvario elvario -f ElvaRio/Database/ElvaRio.sql >/dev/null
fi
if [ -z "$DISPLAY" ]; then
    pgrep -x Xvfb >/dev/null || { rm -f /tmp/.X99-lock; Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 & sleep 2; }
    export DISPLAY=:99
fi
pgrep -x cupsd >/dev/null || cupsd
lpstat -p PDF >/dev/null 2>&1 || { sleep 1; lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd && lpoptions -d PDF >/dev/null; }
export MONO_IOMAP=all
