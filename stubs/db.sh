#!/usr/bin/env bash
# Stand-in for the services' SQL Server: installs PostgreSQL when missing, starts its cluster and
# creates the login roles sa and batch_user and the databases LOCAL_SIFYB2 (EAS_Service) and
# SIFYB2 (FentaLia) from schema.sql, with the services' folders. Safe to run again: what is
# there already stays as it is.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
EAS_DIR=${EAS_DIR:-/var/lib/backend/EAS_Documents}
FENTALIA_DIR=${FENTALIA_DIR:-/var/lib/backend/FentaLia}

if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q postgresql
fi
service postgresql start >/dev/null
mkdir -p "$EAS_DIR" "$FENTALIA_DIR"

{
    for role in sa batch_user; do
        printf '\\set role %s\n\\set password :%s_password\n' "$role" "$role"
        cat <<'SQL'
SELECT NOT EXISTS (SELECT FROM pg_roles WHERE rolname = :'role') AS missing \gset
\if :missing
CREATE ROLE :"role" LOGIN PASSWORD :'password';
\endif
SQL
    done
    for db in LOCAL_SIFYB2 SIFYB2; do
        printf '\\c postgres\n\\set db %s\n' "$db"
        cat <<'SQL'
SELECT NOT EXISTS (SELECT FROM pg_database WHERE datname = :'db') AS missing \gset
\if :missing
CREATE DATABASE :"db" OWNER sa;
ALTER DATABASE :"db" SET search_path = dbo, public;
\c :db
SQL
        cat "$here/schema.sql"
        echo '\endif'
    done
} | (cd / && runuser -u postgres -- psql -X -q -v ON_ERROR_STOP=1 -d postgres \
        -v sa=sa -v sa_password='PASSWORD_PLACEHOLDER' -v batch_user=batch_user -v batch_user_password='<password>' \
        -v eas_dir="$EAS_DIR" -v fentalia_dir="$FENTALIA_DIR")
