#!/usr/bin/env bash
# Builds the program and starts it under Mono, with the panel stand-in (stubs/panel) on COM1 of
# the folder it runs in. Usage: ./start.sh [FS5100|FS5200] [more stand-in options, e.g. --addons 0x13]
set -e
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/MIRINIA.csproj" -nologo -v q
python3 "$root/stubs/panel/panel.py" --build-only
cd "$root/bin/Debug/net48"
python3 "$root/stubs/panel/panel.py" --model "${1:-FS5100}" --port 1 --dir . "${@:2}" &
panel=$!
trap 'kill $panel' EXIT
LD_PRELOAD="$root/stubs/panel/ptyfix.so" MONO_IOMAP=all mono MIRINIA.exe
