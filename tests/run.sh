#!/usr/bin/env bash
# Builds all four parts and the tests, then runs the xunit tests under Mono; the window's tests
# run on an Xvfb display and print through a CUPS PDF printer. Installs what it needs first.
set -euo pipefail
cd "$(dirname "$0")/.."

missing=()
command -v mono >/dev/null || missing+=(mono-complete)
command -v xvfb-run >/dev/null || missing+=(xvfb xauth)
command -v cupsd >/dev/null || missing+=(cups)
[ -f /usr/share/ppd/cups-pdf/CUPS-PDF_noopt.ppd ] || missing+=(printer-driver-cups-pdf)
if [ ${#missing[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
fi

# Druckvorschau and Drucken need a printer: a PDF printer in a local CUPS scheduler.
lpstat -r 2>/dev/null | grep -q "is running" || cupsd
for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_noopt.ppd 2>/dev/null
lpoptions -d PDF >/dev/null

dotnet build tests/Tests.csproj -nologo -v q

# The service keeps its list in the temp folder: the tests get one of their own.
export TMPDIR=$(mktemp -d)
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
set +e
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow 2>&1 \
  | grep -v '^[0-9]\{4\}-[0-9][0-9]-[0-9][0-9] [0-9:]\{8\} - ' | tee "$TMPDIR/xunit.log"
rc=${PIPESTATUS[0]}
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$TMPDIR/xunit.log" \
  | while read -r total errors failed skipped; do echo "$((total - errors - failed - skipped)) passed, $((failed + errors)) failed"; done
exit "$rc"
