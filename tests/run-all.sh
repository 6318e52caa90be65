#!/bin/bash
# Builds the solution and runs every test under a private Xvfb; ends with the line "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
dotnet build FirmwareUpload.sln -c Release || exit 1

DPYFILE=$(mktemp)
Xvfb -displayfd 3 -screen 0 1280x1024x24 -nolisten tcp 3>"$DPYFILE" 2>/dev/null &
XVFB_PID=$!
trap 'kill $XVFB_PID 2>/dev/null; wait $XVFB_PID 2>/dev/null; rm -f "$DPYFILE"' EXIT
for i in $(seq 1 100); do [ -s "$DPYFILE" ] && break; sleep 0.1; done
export DISPLAY=":$(cat "$DPYFILE")"

PACKAGES=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
timeout 1800 mono "${PACKAGES%/}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/bin/Release/net48/Tests.dll -noshadow -xml tests/results.xml
RC=$?
p=$(sed -n 's/.*<assembly [^>]* passed="\([0-9]*\)".*/\1/p' tests/results.xml)
f=$(sed -n 's/.*<assembly [^>]* failed="\([0-9]*\)".*/\1/p' tests/results.xml)
echo "${p:-0} passed, ${f:-0} failed"
exit $RC
