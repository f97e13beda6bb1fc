#!/usr/bin/env bash
# Starts the stand-in drive (modbus or ethercat, then any drive.py options) and the program beside
# it; the drive ends with the program. Type the port path it prints into the program's Port box
# and press Connect.
set -eu
cd "$(dirname "$0")/.."
out=$(mktemp)
exec 3> >(python3 stubs/drive/drive.py --network "${1:-modbus}" "${@:2}" > "$out")
until [ -s "$out" ]; do sleep 0.1; done
echo "Stand-in drive on port: $(head -1 "$out")"
LD_PRELOAD=$PWD/stubs/drive/bin/libmodemlines.so mono AlriNo/bin/Debug/net48/AlriNo.exe || true
exec 3>&-
rm -f "$out"
