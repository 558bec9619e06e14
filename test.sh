#!/usr/bin/env bash
# Builds the library, its tests and the SQL Server stand-in (stubs/SqlServer), starts the stand-in on a fresh
# database with the schema, runs all tests under mono and xvfb-run, then stops the stand-in.
set -euo pipefail
cd "$(dirname "$0")"
port=${ENTERPRISE_DB_PORT:-14330}
work=$(mktemp -d)

dotnet build stubs/SqlServer/SqlServer.csproj -c Release -nologo -v q
dotnet build tests/Enterprise.Tests.csproj -c Release -nologo -v q
dotnet build example/Example.csproj -c Release -nologo -v q

dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll "$port" "$work/exam.sqlite" \
    src/DataAccessLayer/schema.sql > "$work/server.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null || true; rm -rf "$work"' EXIT
for _ in $(seq 100); do
    grep -q listening "$work/server.log" && break
    kill -0 $server 2>/dev/null || { cat "$work/server.log"; exit 1; }
    sleep 0.2
done

export ENTERPRISE_DB="Data Source=127.0.0.1,$port;User ID=sa;Password=stand-in;Initial Catalog=exam"
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
status=0
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/bin/Release/net48/Enterprise.Tests.dll -noshadow -noappdomain | tee "$work/result.txt" || status=$?
# the plain closing line: "N passed, N failed"
awk -F'[:,] *' '/Total: [0-9]+/ { print $2 - $6 - $8 " passed, " $4 + $6 " failed" }' "$work/result.txt" | tail -1
exit $status
