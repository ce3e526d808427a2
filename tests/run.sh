#!/usr/bin/env bash
# The test command: bash tests/run.sh [name filter]
# Builds the program and the tests, builds the spooler stand-in beside them, then runs the tests under Xvfb in a
# network namespace of its own with only loopback up (root needed: unshare, /usr/share\netprinterlist.txt).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
out=$root/tests/bin/Release/net48
for project in src/RFIDCalibration.csproj tests/RFIDCalibration.Tests.csproj; do
    dotnet build "$root/$project" -c Release -nologo -v q > /tmp/rfid-build-$$.log 2>&1 || { cat /tmp/rfid-build-$$.log; exit 1; }
done
rm -f /tmp/rfid-build-$$.log
gcc -shared -fPIC -o "$out/libwinspool.drv.so" "$root/stubs/winspool.c"

run=/tmp/rfid-tests-$$          # the working directory of the tests (lower case: the program lower-cases saved paths)
rm -rf "$run" && mkdir -p "$run/Desktop"     # also the home of the tests: Mono's file dialogs start on its Desktop
list='/usr/share\netprinterlist.txt'
[ -e "$list" ] && cp -p "$list" "$run/netprinterlist.saved"

set +e
HOME=$run RFID_ROOT=$root OUT=$out RUN=$run LANG=C.UTF-8 LC_ALL=C.UTF-8 unshare -n bash -c '
    ip link set lo up
    lock=/tmp/.X97-lock
    if [ -e $lock ] && ! kill -0 "$(tr -d " " < $lock)" 2>/dev/null; then rm -f $lock /tmp/.X11-unix/X97; fi
    Xvfb :97 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    xvfb=$!
    for i in $(seq 100); do [ -e /tmp/.X11-unix/X97 ] && break; sleep 0.1; done
    cd "$RUN"
    DISPLAY=:97 LD_LIBRARY_PATH=$OUT mono --debug "$OUT/RFIDCalibration.Tests.exe" "$@"
    rc=$?
    kill $xvfb 2>/dev/null
    wait $xvfb 2>/dev/null
    exit $rc' bash "$@"
rc=$?
set -e

rm -f "$list"
[ -e "$run/netprinterlist.saved" ] && cp -p "$run/netprinterlist.saved" "$list"
if [ $rc -eq 0 ]; then rm -rf "$run"; else echo "test files kept in $run"; fi
exit $rc
