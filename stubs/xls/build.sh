#!/usr/bin/env bash
# Builds the stand-in of the native Excel module (xls.c, needs libfreexl-dev) into OUTDIR under the
# name that the LoadLibraryW stand-in (stubs/engine/win32.c) dlopens for XlsStaticMethods' module:
# 64-bit cxll19ex.llx -> libcxll19ex.so, 32-bit cmll19ex.llx -> libcmll19ex.so, beside libwin32.so.
set -euo pipefail
src="$(cd "$(dirname "$0")" && pwd)"
out="${1:?usage: build.sh OUTDIR}"
mkdir -p "$out"
if [ "$(getconf LONG_BIT)" = 64 ]; then p=cx; else p=cm; fi
gcc -shared -fPIC -O2 -Wall -o "$out/lib${p}ll19ex.so" "$src/xls.c" -lfreexl
