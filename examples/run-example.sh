#!/usr/bin/env bash
# Starts the report library's example: bash examples/run-example.sh JOB [OUTPUT FOLDER] [--close]
# (JOB: objects, dataset, datatable, dataview, dbcommand, odbc, xml, simple, design, preview,
# evaluate, dictionary, dom, functions, designerobject, userobject, mail, barcode, drilldown, rtf).
# Builds the example, and with it the report engine stand-in of
# stubs/engine, if needed; runs it under mono, under xvfb-run where there is no display.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
out="$here/ReportExample/bin/Debug/net48"
if [ ! -f "$out/ReportExample.exe" ] || [ ! -f "$out/libwin32.so" ] ||
   [ -n "$(find "$here/ReportExample" "$here/../003_evrilixListLabel19/src" "$here/../stubs/engine" -newer "$out/ReportExample.exe" -type f \( -name '*.cs' -o -name '*.c' -o -name '*.h' \) | head -1)" ]; then
    dotnet build "$here/ReportExample/ReportExample.csproj" -nologo -v q >&2
fi
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a mono "$out/ReportExample.exe" "$@"
fi
exec mono "$out/ReportExample.exe" "$@"
