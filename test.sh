#!/bin/bash
# Builds everything and runs all tests; ends with one line "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build EInvoice.slnx -nologo -v q || exit 1
./start-web.sh --fresh || exit 1
PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
OUT=$(mktemp)
xvfb-run -a mono "$PACKAGES/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/EInvoice.Tests/bin/Debug/net48/EInvoice.Tests.dll -noshadow 2>&1 | tee "$OUT"
STATUS=$?
python3 - "$OUT" <<'PY'
import re, sys
passed = failed = 0
for total, errors, failures, skipped in re.findall(r"Total: (\d+), Errors: (\d+), Failed: (\d+), Skipped: (\d+)", open(sys.argv[1]).read()):
    failed += int(errors) + int(failures)
    passed += int(total) - int(errors) - int(failures) - int(skipped)
print(f"{passed} passed, {failed} failed")
PY
exit $STATUS
