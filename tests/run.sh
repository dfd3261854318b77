#!/bin/bash
# Builds the designer and its tests, then runs the tests under Mono in a virtual display.
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -c Release -nologo -v q -clp:ErrorsOnly
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
export MONO_IOMAP=all LANG=C.UTF-8
log=$(mktemp)
status=0
xvfb-run -a mono "${packages%/}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
	tests/bin/Release/net48/Tests.dll -parallel none -noshadow "$@" | tee "$log" || status=$?
# The summary again as a plain "N passed, N failed" line.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
	while read -r total errors failed skipped; do
		echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
	done
rm -f "$log"
exit $status
