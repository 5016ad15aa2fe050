#!/bin/bash
# Starts the program (the README's start command).
set -e
cd "$(dirname "$0")/.."
scripts/setup.sh
export MONO_IOMAP=all
dotnet build ExpressApproval.sln -c Debug
echo "The site is not there yet: the web part is not in the build."
