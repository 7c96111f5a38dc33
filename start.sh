#!/usr/bin/env bash
# Builds the site, prepares its database and serves it at http://127.0.0.1:8080/Index.aspx.
set -e
cd "$(dirname "$0")"
dotnet build src
service postgresql start
# The database and its user, as src/Web.config names them.
psql_admin() { su postgres -c "psql -tAc \"$1\""; }
[ "$(psql_admin "select 1 from pg_roles where rolname = 'quasalia'")" = 1 ] || psql_admin "create user quasalia password 'quasalia'"
[ "$(psql_admin "select 1 from pg_database where datname = 'quasalia'")" = 1 ] || psql_admin "create database quasalia owner quasalia"
PGPASSWORD=quasalia psql -h 127.0.0.1 -U quasalia -d quasalia -q -v ON_ERROR_STOP=1 -f src/App_Data/schema.sql
mkdir -p run
setsid fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > run/fastcgi.log 2>&1 &
echo $! > run/fastcgi.pid
for i in $(seq 30); do (exec 3<>/dev/tcp/127.0.0.1/9000) 2>/dev/null && break; sleep 1; done
nginx -p "$PWD/" -c nginx.conf
echo "Site: http://127.0.0.1:8080/Index.aspx"
