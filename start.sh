#!/usr/bin/env bash
# Starts the server stand-in on 127.0.0.1:8765 and the host; host commands come from a file or stdin.
set -e
cd "$(dirname "$0")"
dotnet build stubs/Server/Server.csproj -nologo -v q -o .build/server >/dev/null
dotnet build host/Host.csproj -nologo -v q -o .build/host >/dev/null
dotnet .build/server/Server.dll 8765 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 50); do (echo >/dev/tcp/127.0.0.1/8765) 2>/dev/null && break; sleep 0.1; done
dotnet .build/host/Host.dll "$@"
