#!/bin/bash
# Writes Windows-style time zone keys into Mono's registry (stubs/TimeZoneRegistry) when they are missing.
# Mono keeps HKLM in $MONO_REGISTRY_PATH, else /etc/mono/registry (root: the tests and the site see the same keys).
set -e
cd "$(dirname "$0")/.."
reg="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/microsoft/windows nt/currentversion/time zones"
[ -n "$(ls -A "$reg" 2>/dev/null)" ] && exit 0
EA_SLOT=${EA_SLOT:-timezones} dotnet build stubs/TimeZoneRegistry/TimeZoneRegistry.csproj -c Debug -o .build/timezones/out -v q -nologo >/dev/null
mono .build/timezones/out/TimeZoneRegistry.exe
