#!/usr/bin/env bash
# Starts the report library's example for its server and workbook data sources:
# bash examples/run-providers.sh JOB [OUTPUT FOLDER]  (JOB: json, rest, odata, couchdb, mongodb, excel).
# Builds the Excel module stand-in (stubs/xls) beside the example, starts the data server stand-in
# (stubs/dataserver) on a free port unless REPORT_DATASERVER names one (host:port), and hands the
# JSON document and workbook of the stand-ins' data to the example (REPORT_JSON, REPORT_WORKBOOK).
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
stubs="$here/../stubs"
out="$here/ReportExample/bin/Debug/net48"
bash "$stubs/xls/build.sh" "$out"
if [ -z "${REPORT_DATASERVER:-}" ]; then
    port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
    python3 "$stubs/dataserver/server.py" "$port" "$stubs/dataserver/data" &
    server=$!
    trap 'kill $server' EXIT
    for i in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.1; done
    export REPORT_DATASERVER="127.0.0.1:$port"
fi
export REPORT_JSON="${REPORT_JSON:-$stubs/dataserver/data/rest/customers.json}"
export REPORT_WORKBOOK="${REPORT_WORKBOOK:-$stubs/xls/data/shop.xls}"
bash "$here/run-example.sh" "$@"
