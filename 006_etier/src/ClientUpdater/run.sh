#!/bin/bash
# Starts ClientUpdater ("系统升级": version check and update through the database tables s_version / s_updatefile / s_dbupdate).
# Usage: run.sh            -> ClientUpdaterForm, in the folder of the program to update (version.xml, filelist.xml there)
#        run.sh -http DIR  -> frmClientUpdater ("自动升级程序"): serves DIR (holding Files.zip) on http://127.0.0.1:8765/
#                             (the FileServer of Program/Program/Setting.xml) and downloads and unpacks it.
# Brings up MariaDB (db/start.sh) and, without a DISPLAY, an Xvfb on :99.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
ROOT="$(cd "$HERE/../../.." && pwd)"
bash "$ROOT/db/start.sh" >/dev/null
if [ -z "$DISPLAY" ]; then
  pgrep -f "Xvfb :99" >/dev/null || (Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &)
  export DISPLAY=:99; sleep 1
fi
cd "$HERE/bin/Debug"
if [ "$1" = "-http" ]; then
  python3 -m http.server 8765 --bind 127.0.0.1 --directory "${2:-.}" >/dev/null 2>&1 &
  SERVER=$!; trap 'kill $SERVER' EXIT; sleep 1
  mono ClientUpdater.exe -http
else
  mono ClientUpdater.exe
fi
