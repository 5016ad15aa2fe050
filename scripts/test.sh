#!/bin/bash
# Builds everything and runs all tests (the README's test command). The tests that drive the site
# use the started site on http://127.0.0.1:8080/ with a fresh database; it is stopped afterwards.
set -e
cd "$(dirname "$0")/.."
scripts/setup.sh
export MONO_IOMAP=all
dotnet build ExpressApproval.sln -c Debug
scripts/timezones.sh
scripts/site.sh stop >/dev/null
scripts/db.sh expressapproval_test
scripts/db.sh expressapproval
scripts/site.sh start
trap 'scripts/site.sh stop' EXIT
dotnet test tests/Tests.csproj -c Debug --no-build
