#!/bin/sh
# Stands in for Microsoft SQL Server: builds the TDS front end over SQLite, makes the demo Subiekt database
# afresh from subiekt.sql (file DATADIR/Demo.db) and serves it on 127.0.0.1:PORT until stopped.
# Usage: stubs/SqlServer/start.sh [PORT [PASSWORD [DATADIR]]]   (defaults: 14330, Demo123!, /tmp/subiekt-sql)
# Connection string: Data Source=127.0.0.1,PORT;Initial Catalog=Demo;User ID=sa;Password=PASSWORD;
set -e
cd "$(dirname "$0")"
dotnet build -nologo -v q SqlServer.csproj
exec dotnet bin/Debug/net10.0/SqlServer.dll --port "${1:-14330}" --user sa --password "${2:-Demo123!}" \
  --data "${3:-/tmp/subiekt-sql}" --init subiekt.sql --database Demo
