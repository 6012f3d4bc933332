#!/usr/bin/env bash
# Starts the drive stand-in (DriveSim) for StepDriver: builds it and the pty shim, makes the serial
# pair /tmp/ttyDRIVE (StepDriver's side) <-> /tmp/ttySIM (the stand-in's side) with socat, then
# serves Modbus TCP on 127.0.0.1:502 and Modbus RTU on /tmp/ttySIM until Ctrl-C.
# Extra arguments go to DriveSim (e.g. --old: a drive without the 0x0F parameter pages).
# StepDriver opens the pty only with the shim preloaded:
#   cd bin && LD_PRELOAD=$PWD/../stubs/ptyshim/bin/libptyshim.so MONO_IOMAP=all mono StepDriver.exe
set -euo pipefail
cd "$(dirname "$0")/../.."
mkdir -p stubs/ptyshim/bin
gcc -shared -fPIC -o stubs/ptyshim/bin/libptyshim.so stubs/ptyshim/ptyshim.c -ldl
dotnet build -nologo -v q stubs/DriveSim/DriveSim.csproj
socat pty,raw,echo=0,link=/tmp/ttyDRIVE pty,raw,echo=0,link=/tmp/ttySIM &
pids=$!
trap 'kill $pids 2>/dev/null' EXIT INT TERM
while [ ! -e /tmp/ttySIM ]; do sleep 0.1; done
mono stubs/DriveSim/bin/Debug/net48/DriveSim.exe --tcp 127.0.0.1:502 --serial /tmp/ttySIM "$@" &
pids="$pids $!"
wait
