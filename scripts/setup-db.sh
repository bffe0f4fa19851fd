#!/usr/bin/env bash
# Starts Debian's PostgreSQL 15, creates the role and the database (default welsanor) and applies the schema.
# Usage: bash scripts/setup-db.sh [database]   (run as root, or as a user who may run commands as postgres)
set -euo pipefail
db=${1:-welsanor}
schema=$(cd "$(dirname "$0")/.." && pwd)/src/WelsaNor/Database/schema.sql
pg_ctlcluster 15 main status >/dev/null 2>&1 || pg_ctlcluster 15 main start
as_postgres() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q "$@"; }
as_postgres -tc "SELECT 1 FROM pg_roles WHERE rolname = 'welsanor'" | grep -q 1 \
  || as_postgres -c "CREATE ROLE welsanor LOGIN PASSWORD 'welsanor'"
as_postgres -tc "SELECT 1 FROM pg_database WHERE datname = '$db'" | grep -q 1 \
  || as_postgres -c "CREATE DATABASE $db OWNER welsanor"
PGPASSWORD=welsanor PGOPTIONS="-c client_min_messages=warning" psql -h 127.0.0.1 -U welsanor -d "$db" -v ON_ERROR_STOP=1 -q -f "$schema"
