#!/bin/bash
# Usage: scripts/db.sh <dbname> - (re)creates the PostgreSQL database from db/*.sql in name order.
set -e
export PGOPTIONS="-c client_min_messages=warning"
db=${1:?usage: scripts/db.sh <dbname>}
cd "$(dirname "$0")/.."
pg_isready -q -h 127.0.0.1 || pg_ctlcluster 15 main start
for i in $(seq 30); do pg_isready -q -h 127.0.0.1 && break; sleep 1; done
psql="runuser -u postgres -- psql -q -v ON_ERROR_STOP=1"
[ "$(id -u)" = 0 ] || psql="sudo -u postgres psql -q -v ON_ERROR_STOP=1"
$psql -tAc "SELECT 1 FROM pg_roles WHERE rolname='express'" | grep -q 1 || $psql -c "CREATE ROLE express LOGIN PASSWORD 'express'"
$psql -c "DROP DATABASE IF EXISTS \"$db\" WITH (FORCE)" -c "CREATE DATABASE \"$db\" OWNER express"
for f in db/*.sql; do PGPASSWORD=express psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U express -d "$db" -f "$f" >/dev/null; done
