#!/usr/bin/env bash
# Builds the report engine stand-in into OUTDIR: the engine and storage modules under the names Mono
# loads for NativeMethods' DLL names (64-bit: libcxll19.so, libcxls19.so; 32-bit: libcmll19.so,
# libcmls19.so), the Win32/C runtime library libwin32.so and the dllmap config that maps
# kernel32/user32/gdi32/msvcrt to it beside the library assembly.
set -euo pipefail
src="$(cd "$(dirname "$0")" && pwd)"
out="${1:?usage: build.sh OUTDIR}"
mkdir -p "$out"
if [ "$(getconf LONG_BIT)" = 64 ]; then p=cx; else p=cm; fi
cc="gcc -shared -fPIC -O2 -Wall -fvisibility=hidden"
$cc -o "$out/lib${p}ll19.so" "$src/ll19.c"
$cc -o "$out/lib${p}ls19.so" "$src/ls19.c"
$cc -o "$out/libwin32.so" "$src/win32.c" -ldl
cp "$src/evrilix.ListLabel19.dll.config" "$out/"
