#!/bin/bash
# Builds and runs ZenvaBex under Mono, installing what is missing first.
#   ./zenvabex.sh test   builds and runs the tests under Xvfb; ends with "N passed, N failed"
#   ./zenvabex.sh        builds and starts the program (under Xvfb when no display is set)
set -e -o pipefail
cd "$(dirname "$0")"
SUDO=
[ "$(id -u)" = 0 ] || SUDO=sudo
if ! dpkg -s mono-devel xvfb xauth libgdiplus >/dev/null 2>&1; then
    $SUDO apt-get update
    $SUDO env DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends mono-devel xvfb xauth libgdiplus
fi

if [ "$1" = test ]; then
    dotnet build tests/ZenvaBex.Tests/ZenvaBex.Tests.csproj -c Release -nologo -v q
    runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
    results=tests/ZenvaBex.Tests/bin/results.xml
    rm -f "$results"
    status=0
    # Mono answers DiaryTabPage's SendMessage calls itself and prints each one; those lines are left out.
    xvfb-run -a mono "$runner" tests/ZenvaBex.Tests/bin/Release/net48/ZenvaBex.Tests.dll -noshadow -xml "$results" \
        | grep -v '^SendMessage (' || status=$?
    python3 -c 'import sys, xml.etree.ElementTree as t; a = t.parse(sys.argv[1]).getroot().find("assembly"); print(a.get("passed"), "passed,", int(a.get("failed")) + int(a.get("errors")), "failed")' "$results"
    exit $status
fi

dotnet build src/ZenvaBex.csproj -c Release -nologo -v q
if [ -n "$DISPLAY" ]; then
    exec mono src/bin/Release/net48/ZenvaBex.exe
fi
exec xvfb-run -a mono src/bin/Release/net48/ZenvaBex.exe
