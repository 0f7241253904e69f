#!/usr/bin/env bash
# Installs what a fresh machine lacks (Mono here, PostgreSQL through stubs/db.sh), builds the
# solution and runs all tests under mono.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
if ! command -v mono-service >/dev/null; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete mono-4.0-service
fi
"$root/stubs/db.sh"
dotnet build "$root/BackEnd.slnx" -nologo -v q
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
status=0
mono "$runner" "$root/tests/bin/Debug/net48/BackEnd.Tests.dll" -noshadow -xml "$root/tests/bin/results.xml" || status=$?
grep -o 'passed="[0-9]*" failed="[0-9]*"' "$root/tests/bin/results.xml" | head -1 | sed 's/passed="\([0-9]*\)" failed="\([0-9]*\)"/\1 passed, \2 failed/'
exit $status
