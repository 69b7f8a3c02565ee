#!/usr/bin/env bash
# Builds ZBTools and its tests, then runs every test under Mono in a virtual X display.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/ZBTools.Tests/ZBTools.Tests.csproj -c Release -nologo -v q
cd tests/ZBTools.Tests/bin/Release/net48
set +e
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" \
  mono xunit.console.exe ZBTools.Tests.dll -parallel none -noappdomain -xml results.xml
rc=$?
set -e
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("results.xml").getroot().find("assembly")
print("%d passed, %d failed" % (int(a.get("passed")), int(a.get("failed")) + int(a.get("errors", "0"))))
PY
exit $rc
