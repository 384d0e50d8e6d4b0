#!/usr/bin/env bash
# Arranca el sitio en http://127.0.0.1:8080/ y lo sirve hasta que se detenga (Ctrl+C).
set -e
cd "$(dirname "$0")"
pg_ctlcluster 15 main start >/dev/null 2>&1 || true
if ! su postgres -c "psql -tAc \"select 1 from pg_database where datname = 'caltavan'\"" | grep -q 1; then
    su postgres -c "psql -qc \"create role caltavan login password 'caltavan'\"" 2>/dev/null || true
    su postgres -c "createdb -O caltavan caltavan"
    PGPASSWORD=caltavan psql -q -h 127.0.0.1 -U caltavan -d caltavan -v ON_ERROR_STOP=1 -f db/caltavan.sql
fi
dotnet build Caltavan.slnx -nologo -v q
mkdir -p .run
trap 'kill $(jobs -p) 2>/dev/null' EXIT
fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c "$PWD/nginx.conf" &
echo "Sitio en http://127.0.0.1:8080/ (admin / admin)"
wait
