#!/bin/sh
# Builds the Windows API stand-in stubs/bin/libwinapi.so from stubs/winapi.c (from any folder).
set -e
d=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$d/bin"
gcc -shared -fPIC -O2 -Wall -o "$d/bin/libwinapi.so" "$d/winapi.c"
