#!/bin/bash
# Starts the program (the README's start command): builds it, prepares the database when absent and
# serves the site on http://127.0.0.1:8080/ (nginx and fastcgi-mono-server4). Stop: scripts/site.sh stop
set -e
cd "$(dirname "$0")/.."
scripts/setup.sh
export MONO_IOMAP=all
dotnet build ExpressApproval.sln -c Debug
scripts/timezones.sh
scripts/site.sh start
echo "Sign in at http://127.0.0.1:8080/Login.aspx (e.g. approver1 / Approve#1). Stop with: scripts/site.sh stop"
