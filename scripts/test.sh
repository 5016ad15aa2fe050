#!/bin/bash
# Builds everything and runs all tests (the README's test command).
set -e
cd "$(dirname "$0")/.."
scripts/setup.sh
export MONO_IOMAP=all
scripts/db.sh expressapproval_test
scripts/timezones.sh
dotnet build ExpressApproval.sln -c Debug
dotnet test tests/Tests.csproj -c Debug --no-build
