#!/bin/bash
# Builds the designer and its tests, then runs the tests under Mono in a virtual display.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -c Release -nologo -v q -clp:ErrorsOnly
export MONO_IOMAP=all LANG=C.UTF-8
xvfb-run -a mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
	tests/bin/Release/net48/Tests.dll -parallel none -noshadow "$@"
