#!/usr/bin/env bash
# Starts the SQL Server stand-in, fastcgi-mono-server4 and nginx in the foreground; the site answers
# at http://127.0.0.1:8080/. EVNETIA_DB chooses the database file (default db/evnetia.db; a new file
# is made from db/schema.sql). Ctrl-C stops all three.
set -e
root=$(cd "$(dirname "$0")" && pwd)
db=$(realpath -m "${EVNETIA_DB:-$root/db/evnetia.db}")
cd "$root"
dotnet build src/Evnetia.Web.csproj -v q -nologo > /dev/null
dotnet build stubs/SqlServer/SqlServer.csproj -v q -nologo -o stubs/SqlServer/bin/run > /dev/null
run=$(mktemp -d)
chmod 755 "$run"
sed -e "s#@ROOT@#$root#" -e "s#@RUN@#$run#" conf/nginx.conf > "$run/nginx.conf"
trap 'kill $(jobs -p) 2> /dev/null; rm -rf "$run"' EXIT
dotnet stubs/SqlServer/bin/run/SqlServer.dll db/schema.sql "$db" 14330 &
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000 /printlog=False &
nginx -c "$run/nginx.conf" &
wait -n
