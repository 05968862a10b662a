#!/usr/bin/env bash
# Builds BridgeToolBox and the device stand-in (stubs/), and starts the stand-in on a
# pseudo-terminal.
#   ./run.sh test    builds and runs the tests against it
#   ./run.sh start   starts the program; type the printed port path into the port box
set -euo pipefail
cd "$(dirname "$0")"
case "${1:-}" in test|start) ;; *) echo "usage: $0 test|start" >&2; exit 2 ;; esac

dotnet build stubs/DeviceStub.csproj -nologo -v q
dotnet build src/BridgeToolBox.csproj -nologo -v q
gcc -shared -fPIC -o stubs/bin/ptyshim.so stubs/ptyshim.c -ldl
shim="$PWD/stubs/bin/ptyshim.so"

port=$(mktemp -u /tmp/bridge-device.XXXXXX)
socat pty,raw,echo=0,link="$port" EXEC:"mono stubs/bin/Debug/net48/DeviceStub.exe" &
pids=$!
trap 'kill $pids 2>/dev/null || true' EXIT
for i in $(seq 100); do [ -e "$port" ] && break; sleep 0.1; done

if [ "$1" = start ]; then
    echo "Порт устройства: $port"
    if [ -n "${DISPLAY:-}" ]; then
        LD_PRELOAD="$shim" mono src/bin/Debug/net48/BridgeToolBox.exe
    else
        xvfb-run -a env LD_PRELOAD="$shim" mono src/bin/Debug/net48/BridgeToolBox.exe
    fi
    exit
fi

if [ -z "${DISPLAY:-}" ]; then
    display=$(mktemp)
    Xvfb -displayfd 3 -nolisten tcp 3>"$display" 2>/dev/null &
    pids="$pids $!"
    for i in $(seq 100); do [ -s "$display" ] && break; sleep 0.1; done
    export DISPLAY=:$(cat "$display")
    rm -f "$display"
fi
# A test that hangs (a MessageBox that nobody answers) aborts the run instead of stalling it.
LD_PRELOAD="$shim" BRIDGE_PORT="$port" dotnet test tests/BridgeToolBox.Tests.csproj -nologo \
    --blame-hang-timeout 60s --blame-hang-dump-type none
