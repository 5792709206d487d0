#!/usr/bin/env bash
# Starts the online-stamp host with its stand-ins: bash examples/run-stamp.sh [OUTPUT FOLDER]
# Builds the host (and with it the report engine stand-in of stubs/engine) if needed, starts the
# postage stand-in (stubs/postage/server.py) on a free port
# and runs the host under mono, under xvfb-run where there is no display.
# The add-in's working files (database copy ePorto.xml, Internetmarke.log, downloads) go to
# OUTPUT/work, its registry values (Mono keeps them under HOME) to OUTPUT/home, the stand-in's
# (wallets, stamp archives) to OUTPUT/postage.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
out="$here/StampHost/bin/Debug/net48"
folder="$(mkdir -p "${1:-output}" && cd "${1:-output}" && pwd)"
if [ ! -f "$out/StampHost.exe" ] || [ ! -f "$out/libwin32.so" ] ||
   [ -n "$(find "$here/StampHost" "$here/../001_EPortoCoreLib/src" "$here/../003_evrilixListLabel19/src" "$here/../stubs/engine" -newer "$out/StampHost.exe" -type f \( -name '*.cs' -o -name '*.c' -o -name '*.h' -o -name '*.xml' \) | head -1)" ]; then
    dotnet build "$here/StampHost/StampHost.csproj" -nologo -v q >&2
fi
mkdir -p "$folder/work" "$folder/home" "$folder/postage"
python3 "$here/../stubs/postage/server.py" 0 "$folder/postage" > "$folder/postage/port" 2> "$folder/postage/server.log" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for _ in $(seq 50); do grep -q listening "$folder/postage/port" 2>/dev/null && break; sleep 0.2; done
port=$(awk '/listening/ {print $2}' "$folder/postage/port")
cd "$folder/work"
export TMPDIR="$folder/work" HOME="$folder/home"
run=(mono "$out/StampHost.exe" "127.0.0.1:$port" "$folder")
[ -n "${DISPLAY:-}" ] || run=(xvfb-run -a "${run[@]}")
"${run[@]}"
