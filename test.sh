#!/bin/bash
# Builds both sites, the toolkit stand-in and the tests, runs the tests and ends with "N passed, N failed".
cd "$(dirname "$0")"
dotnet test tests 2>&1 | tee /tmp/test.log
status=${PIPESTATUS[0]}
sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+).*/\2 passed, \1 failed/p' /tmp/test.log
exit $status
