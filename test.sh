#!/bin/bash
# Starts MariaDB with the project's SQL, builds the solution and runs the tests under Mono.
# Ends with the line "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
bash Database/start.sh || exit 1
dotnet build PrivoRo.slnx -nologo -v q || exit 1
dotnet test tests/PrivoRo.Tests -nologo --no-build 2>&1 | tee /tmp/privoro-test.log
status=${PIPESTATUS[0]}
line=$(grep -E "(Passed|Failed)!" /tmp/privoro-test.log | tail -1)
passed=$(echo "$line" | grep -oP "Passed:\s*\K\d+" || echo 0)
failed=$(echo "$line" | grep -oP "Failed:\s*\K\d+" || echo 0)
[ -z "$line" ] && failed=1
echo "${passed:-0} passed, ${failed:-0} failed"
[ "$status" -eq 0 ] && [ -n "$line" ]
