#!/usr/bin/env bash
# Starts the installer with its stand-ins: the vendor download server (reached as the HTTP proxy)
# and the Windows installer programs (on PATH). Arguments go to the installer, e.g. a hand-over
# folder for an offline install. Files land in the working folder (INSTALLER_WORKDIR, default run/).
set -e
here=$(cd "$(dirname "$0")" && pwd)
root=$(dirname "$here")
exe=$here/bin/Debug/net48/DBInstaller.exe
[ -f "$exe" ] || dotnet build "$here/DBInstaller.csproj" -v q -nologo
work=${INSTALLER_WORKDIR:-$here/run}
mkdir -p "$work"
cd "$work"
port=${VENDOR_PORT:-8765}
python3 "$root/stubs/vendor-download/server.py" "$port" &
server=$!
trap 'kill $server' EXIT
for i in $(seq 50); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.1; done
export http_proxy=http://127.0.0.1:$port
export PATH=$root/stubs/winbin:$PATH
export WINPROG_LOG=$work/winprog.log
if [ -n "$DISPLAY" ]; then
    mono "$exe" "$@"
else
    xvfb-run -a mono "$exe" "$@"
fi
