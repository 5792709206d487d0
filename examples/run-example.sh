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
# The preview control pages only where a printer is installed (under Mono every PageSettings
# getter throws without one): Debian's CUPS gets a queue that is never printed to.
if [ "${1:-}" = preview ] && ! lpstat -p 2>/dev/null | grep -q '^printer'; then
    command -v cupsd >/dev/null || DEBIAN_FRONTEND=noninteractive apt-get install -y -qq cups >/dev/null
    pgrep -x cupsd >/dev/null || cupsd
    lpadmin -p Preview -E -v socket://127.0.0.1:9 -m drv:///sample.drv/generic.ppd 2>/dev/null
fi
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a mono "$out/ReportExample.exe" "$@"
fi
exec mono "$out/ReportExample.exe" "$@"
