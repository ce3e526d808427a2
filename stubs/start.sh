#!/usr/bin/env bash
# Starts RFID Calibration under Mono with the stand-ins of stubs/ (no real printer or Windows spooler here):
# builds what is missing, then, in a network namespace of its own with only loopback up, starts Xvfb when no
# DISPLAY is given, the printer stand-in on 127.0.0.1 (options are handed on to it, e.g. --status Q), names it
# in the network printers file and runs the program. Run as root (unshare, /usr/share\netprinterlist.txt).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
out=$root/src/bin/Release/net48
if [ "${RFID_IN_NETNS:-}" != 1 ]; then
    [ -f "$out/RFIDCalibration.exe" ] || dotnet build "$root/src/RFIDCalibration.csproj" -c Release
    [ -f "$out/libwinspool.drv.so" ] || gcc -shared -fPIC -o "$out/libwinspool.drv.so" "$root/stubs/winspool.c"
    exec unshare -n env RFID_IN_NETNS=1 "$0" "$@"
fi
ip link set lo up
run=$root/run
mkdir -p "$run"
cd "$run"
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :42 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    xvfb=$!
    export DISPLAY=:42
    trap 'kill $xvfb 2>/dev/null' EXIT
    sleep 1
fi
coproc standin { exec python3 "$root/stubs/printer_standin.py" --print-file "$run/printer.out" "$@"; }
trap 'kill $standin_PID ${xvfb:-} 2>/dev/null' EXIT
read -r _ <&"${standin[0]}"
printf 'RT-400 Standin@203@127.0.0.1@4@10@1@true\n' > '/usr/share\netprinterlist.txt'
LD_LIBRARY_PATH=$out${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH} mono "$out/RFIDCalibration.exe"
