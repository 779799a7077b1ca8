#!/usr/bin/env bash
# Starts PriraLor under Mono. Builds it first if needed and does the installer's part (the
# registry keys and the settings folder).
#   bash run.sh             start the program
#   bash run.sh --receiver [N]  first start the receiver stand-in (stubs/receiver.py) on
#                               /dev/ttyUSB<N> (default 0), cabled to the simulator stand-in,
#                               and load stubs/bin/ptyfix.so so Mono can open its pseudo-terminal
set -eu
cd "$(dirname "$0")"
exe=src/bin/Debug/net48/PriraLor.exe
dotnet build src/PriraLor.csproj -nologo -v q   # incremental: rebuilds only what changed
mkdir -p stubs/bin
mcs -nologo -out:stubs/bin/PriraLorInstaller.exe stubs/installer/PriraLorInstaller.cs
mono stubs/bin/PriraLorInstaller.exe
export PRIRALOR_SETTINGS_DIR="${PRIRALOR_SETTINGS_DIR:-$HOME/PriraLor Settings}"
mkdir -p "$PRIRALOR_SETTINGS_DIR"
export MONO_IOMAP=all
if [ "${1:-}" = "--receiver" ]; then
    gcc -shared -fPIC -o stubs/bin/ptyfix.so stubs/ptyfix.c -ldl
    python3 stubs/receiver.py "${2:-0}" --sim "$PRIRALOR_SETTINGS_DIR" &
    receiver=$!
    trap 'kill $receiver' EXIT
    export LD_PRELOAD="$PWD/stubs/bin/ptyfix.so"
fi
cd "$(dirname "$exe")"
mono PriraLor.exe
