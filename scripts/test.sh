#!/bin/bash
# Builds every project of the solution and runs all the tests under mono; ends with "N passed, N failed".
set -e
cd "$(dirname "$0")/.."
source scripts/services.sh
dotnet build ElvaRio.slnx -nologo -v q -clp:ErrorsOnly
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
mono "$runner" tests/bin/Debug/net48/ElvaRio.Tests.dll -xml tests/bin/result.xml
rc=$?
set -e
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse('tests/bin/result.xml').getroot().find('assembly')
print(f"{int(a.get('passed'))} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
PY
exit $rc
