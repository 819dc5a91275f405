#!/usr/bin/env bash
# Makes PostgreSQL ready for the SQL Server and Oracle stand-ins in this folder: installs Debian's
# postgresql when it is missing, starts the cluster, and creates the login role and database that
# the tests and the example use on localhost (see their App.config). Run it as root; it may run again.
set -euo pipefail
if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
ver=$(ls /usr/lib/postgresql | sort -n | tail -n 1)
pg_lsclusters -h | grep -q "^$ver main" || pg_createcluster "$ver" main
pg_lsclusters -h | grep -q "^$ver main .* online" || pg_ctlcluster "$ver" main start
until pg_isready -q -h localhost; do sleep 1; done
sql() { runuser -u postgres -- psql -qtAc "$1"; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'bldao'")" = 1 ] || sql "CREATE ROLE bldao LOGIN PASSWORD 'bldao'"
[ "$(sql "SELECT 1 FROM pg_database WHERE datname = 'bldao'")" = 1 ] || runuser -u postgres -- createdb -O bldao bldao
