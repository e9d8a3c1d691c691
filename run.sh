#!/bin/bash
# Builds the site and serves it on http://127.0.0.1:8080/ until stopped.
cd "$(dirname "$0")" && dotnet build src || exit 1
mkdir -p .run
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c nginx.conf -e stderr &
trap 'kill $(jobs -p); exit' INT TERM
wait
