#!/bin/bash
# Builds the site, creates its database when missing and serves it on http://127.0.0.1:8080/ in the background.
set -e
cd "$(dirname "$0")"
dotnet build src
[ -f src/App_Data/Biblioteka.db ] || sqlite3 src/App_Data/Biblioteka.db < src/App_Data/Biblioteka.sql
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > /tmp/biblioteka-fastcgi.log 2>&1 &
echo $! > /tmp/biblioteka.pids
nginx -p "$PWD/" -c nginx.conf > /tmp/biblioteka-nginx.log 2>&1 &
echo $! >> /tmp/biblioteka.pids
until curl -sfo /dev/null http://127.0.0.1:8080/Pregled_modul.aspx; do sleep 1; done
