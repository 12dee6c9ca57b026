#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono and Xvfb; ends with "N passed, N failed".
set -eu
cd "$(dirname "$0")/.."
dotnet build DalvoDex.sln -nologo -v q
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
set +e
MONO_IOMAP=all xvfb-run -a mono "$runner" bin/DalvoDex.Tests.dll -noshadow -parallel none > bin/test.log 2>&1
rc=$?
set -e
cat bin/test.log
line=$(grep -E "Total: [0-9]+" bin/test.log | tail -1)
total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
echo "$((total - failed - skipped)) passed, ${failed:-0} failed"
[ "$rc" -eq 0 ] && [ -n "$line" ]
