#!/bin/bash
# Starts AttRetrieve ("考勤记录采集工具"): collects punch records from the clocks in t_attmachine (the stand-in clocks at
# 127.0.0.1) into hrdb, by hand or at the times set in attretrieve.xml. Brings up MariaDB (db/start.sh) and, without a
# DISPLAY, an Xvfb on :99.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
bash "$HERE/../db/start.sh" >/dev/null
if [ -z "$DISPLAY" ]; then
  pgrep -f "Xvfb :99" >/dev/null || (Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &)
  export DISPLAY=:99; sleep 1
fi
cd "$HERE/bin/Debug"
exec mono AttRetrieve.exe
