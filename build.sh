#!/bin/bash
# One command for the suite on a clean checkout (Debian, as root):
#   ./build.sh test           install what is needed, build everything, run the tests
#   ./build.sh run            build and start the main program (hr.exe)
#   ./build.sh attretrieve    build and start the punch-record collection tool (AttRetrieve.exe)
#   ./build.sh clientupdater [-http DIR]  build and start the client updater (ClientUpdater.exe; -http: the
#                             download updater, serving DIR with its Files.zip on 127.0.0.1:8765)
# MariaDB (db/start.sh, 127.0.0.1:3306) and, when no DISPLAY is set, Xvfb :99 are started as needed.
set -e
cd "$(dirname "$0")"
ROOT="$(pwd)"

install() {
  local need=""
  command -v mono >/dev/null 2>&1 || need="$need mono-complete"
  command -v Xvfb >/dev/null 2>&1 || need="$need xvfb"
  command -v mariadbd >/dev/null 2>&1 || need="$need mariadb-server"
  command -v xauth >/dev/null 2>&1 || need="$need xauth"
  command -v gcc >/dev/null 2>&1 || need="$need gcc"
  if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
  fi
}

display() {
  if [ -z "$DISPLAY" ]; then
    export DISPLAY=:99
    if ! xdpyinfo -display :99 >/dev/null 2>&1 && ! pgrep -f "Xvfb :99" >/dev/null; then
      (Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &)
      sleep 2
    fi
  fi
}

build() {
  dotnet build "$ROOT/HumanResource.slnx" -nologo -v q -clp:ErrorsOnly
}

case "${1:-test}" in
  test)
    install; bash db/start.sh; display; build
    # Mono's drawing library (libgdiplus) now and then aborts the test host while the finalizer frees a font,
    # and Mono's crash report can then leave the host hanging: a test still running after 5 minutes ends the
    # run, and a run whose test host died is made again, on a database loaded afresh, up to three runs in all.
    for run in 1 2 3; do
      dotnet test "$ROOT/tests/Tests.csproj" --no-build -nologo -v q --logger "console;verbosity=normal" \
        --blame-hang-timeout 5m --blame-hang-dump-type none 2>&1 | tee "$ROOT/.run/tests.log"
      rc=${PIPESTATUS[0]}
      if [ $rc -eq 0 ] || [ $run -eq 3 ] || ! grep -q "Test host process crashed" "$ROOT/.run/tests.log"; then exit $rc; fi
      echo "The test host died: the tests run again."
      bash db/start.sh --reload
    done
    ;;
  run)
    install; bash db/start.sh; display; build
    cd HumanResource/bin/Debug && exec mono hr.exe
    ;;
  attretrieve)
    install; build
    exec 002_attcommbi/run.sh
    ;;
  clientupdater)
    install; build
    shift; exec 006_etier/src/ClientUpdater/run.sh "$@"
    ;;
  *) echo "usage: $0 [test|run|attretrieve|clientupdater]"; exit 2 ;;
esac
