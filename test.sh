#!/bin/sh
# Builds the Windows API stand-in, WeltaNex and its tests, then runs the tests under Mono in Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build tests/WeltaNex.Tests/WeltaNex.Tests.csproj -nologo -v q
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
cd tests/WeltaNex.Tests/bin/Debug/net48
export MONO_IOMAP=all
xvfb-run -a sh -c "openbox >/dev/null 2>&1 & mono '$RUNNER' WeltaNex.Tests.dll -noappdomain -parallel none -xml results.xml" || rc=$?
# One plain closing line: N passed, N failed.
python3 -c "import xml.etree.ElementTree as E; a=E.parse('results.xml').getroot().find('assembly'); t,f,e=int(a.get('total')),int(a.get('failed')),int(a.get('errors')); print('%d passed, %d failed' % (t-f-int(a.get('skipped')), f+e))" || true
exit ${rc:-0}
