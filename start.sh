#!/usr/bin/env bash
# Starts one service as the Windows service manager would, hosted by mono-service, on the ArmDB and
# database stand-ins of stubs/: ./start.sh EAS_Service or ./start.sh FentaLia.
# Ctrl-C or SIGTERM stops it through its OnStop.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
case "${1:-}" in
    EAS_Service) exe=$root/EAS_Service/bin/Debug/net48/EAS_Service.exe ;;
    FentaLia) exe=$root/FentaLia/bin/Debug/net48/FentaLia.exe ;;
    *) echo "usage: $0 EAS_Service|FentaLia" >&2; exit 2 ;;
esac
if ! command -v mono-service >/dev/null; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete mono-4.0-service
fi
if [ ! -f "$exe" ] || [ ! -f "$root/stubs/ArmDB/bin/Debug/net48/libole32.so" ]; then
    dotnet build "$root/BackEnd.slnx" -nologo -v q
fi
"$root/stubs/db.sh"

# libole32.so hands the ArmDB stand-in to `new ArmDBClass()`; the services build paths with
# backslashes; event log entries become files under /var/lib/backend/eventlog/<service>;
# ARMDB_SERVER points the services' database server at this machine.
export LD_LIBRARY_PATH=$root/stubs/ArmDB/bin/Debug/net48 MONO_IOMAP=all \
    MONO_EVENTLOG_TYPE=local:/var/lib/backend/eventlog/$1 ARMDB_SERVER=localhost
mono-service --no-daemon "$exe" &
service=$!
trap 'kill -TERM $service' INT TERM
wait $service || wait $service
