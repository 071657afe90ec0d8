#!/usr/bin/env bash
# Builds everything and runs all tests: xunit's console runner under Mono and Xvfb, with
# MONO_IOMAP=all for the program's backslash paths and the GPS stand-in's preload library so
# that Mono's SerialPort opens the tests' pseudo-terminals (they link /dev/ttyUSB7, so run as root).
set -eu
cd "$(dirname "$0")"
dotnet build ZalleTia.sln
runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472)/xunit.console.exe
top=$PWD
cd tests/bin/Debug/net48
set +e
xvfb-run -a env MONO_IOMAP=all LD_PRELOAD="$top/stubs/gps/bin/Debug/net48/libptyioctl.so" \
  mono --debug "$runner" ZalleTia.Tests.dll -noshadow 2>&1 | tee /tmp/zalletia-tests.log
status=${PIPESTATUS[0]}
set -e
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/zalletia-tests.log |
  { read total errors failed skipped && echo "tests: $((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"; }
exit $status
