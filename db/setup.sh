#!/usr/bin/env bash
# Starts a local PostgreSQL cluster on port 5432, gives the user postgres the password the
# program uses, creates iot_db_development and loads schema.sql. It can run twice.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
if ! command -v pg_ctlcluster >/dev/null; then
  apt-get update -q && apt-get install -y -q postgresql
fi
if ! pg_lsclusters -h | grep -q ' 5432 '; then
  pg_createcluster --port 5432 "$(ls /usr/lib/postgresql | sort -V | tail -n 1)" main
fi
read -r version name _ status _ < <(pg_lsclusters -h | grep ' 5432 ')
[ "$status" = online ] || pg_ctlcluster "$version" "$name" start
as_postgres() { runuser -u postgres -- "$@"; }
as_postgres psql -p 5432 -q -c "ALTER USER postgres PASSWORD 'YOUR_DB_PASSWORD'"
as_postgres psql -p 5432 -tAc "SELECT 1 FROM pg_database WHERE datname = 'iot_db_development'" | grep -q 1 \
  || as_postgres createdb -p 5432 iot_db_development
PGOPTIONS="-c client_min_messages=warning" as_postgres psql -p 5432 -q -v ON_ERROR_STOP=1 -d iot_db_development < "$here/schema.sql"
