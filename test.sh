#!/usr/bin/env bash
# Builds the site, starts it unless it is running, runs the tests and stops what it started.
set -e
cd "$(dirname "$0")"
if (exec 3<>/dev/tcp/127.0.0.1/8080) 2>/dev/null; then
    dotnet build src
else
    trap 'nginx -p "$PWD/" -c nginx.conf -s stop; kill $(cat run/fastcgi.pid)' EXIT
    bash start.sh
fi
dotnet test tests
