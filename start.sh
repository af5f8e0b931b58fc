#!/bin/sh
# Builds WeltaNex and starts it on the sample disks of stubs/disks, through the Windows API
# stand-in, in Xvfb with openbox unless a display is already set.
set -e
cd "$(dirname "$0")"
dotnet build WeltaNex.csproj -nologo -v q
export MONO_IOMAP=all
export WINSTUB_DIR="${WINSTUB_DIR:-$(pwd)/stubs/disks}"
cd bin/Debug/net48
mkdir -p D: E: F:
if [ -z "$DISPLAY" ]; then
    export DISPLAY=:99
    Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    sleep 1
    openbox >/dev/null 2>&1 &
fi
exec mono WeltaNex.exe
