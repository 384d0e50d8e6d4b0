#!/usr/bin/env bash
# Compila, recrea la base de datos desde el esquema, arranca el sitio (./run.sh), corre las pruebas
# y detiene lo que arranco.
set -e
cd "$(dirname "$0")"
pg_ctlcluster 15 main start >/dev/null 2>&1 || true
su postgres -c "dropdb --if-exists caltavan"
mkdir -p .run
setsid ./run.sh > .run/sitio.log 2>&1 &
sitio=$!
trap 'kill -- -$sitio 2>/dev/null; dotnet build-server shutdown >/dev/null' EXIT
for i in $(seq 120); do
    curl -sf -o /dev/null http://127.0.0.1:8080/Login.aspx && break
    sleep 2
done
dotnet test tests/Caltavan.Tests
