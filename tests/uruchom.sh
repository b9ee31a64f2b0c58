#!/usr/bin/env bash
# Builds the stand-ins, the program and the tests, then runs the tests under Mono and Xvfb.
# Extra arguments go to the xunit console runner (e.g. -class KomunikacjaZEDI.Tests.FtpTesty).
set -eu
cd "$(dirname "$0")/.."
dotnet build stubs/SqlServer/SqlServer.csproj -nologo -v q
dotnet build tests/KomunikacjaZEDI.Tests/KomunikacjaZEDI.Tests.csproj -nologo -v q
out=tests/KomunikacjaZEDI.Tests/bin/Debug/net48
export MONO_IOMAP=all LANG=pl_PL.UTF-8
set +e
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$out/xunit.console.exe" "$out/KomunikacjaZEDI.Tests.dll" -noshadow -parallel none "$@" | tee /tmp/zedi-testy.log
rc=${PIPESTATUS[0]}
set -e
# The totals as one line: "N passed, N failed, N skipped".
sed -n 's/.*Total: \([0-9]*\), Errors: [0-9]*, Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3/p' /tmp/zedi-testy.log | tail -1 |
  awk '{ print ($1 - $2 - $3) " passed, " $2 " failed, " $3 " skipped" }'
exit $rc
