#!/usr/bin/env bash
# Builds, starts the stand-in for the PowerOffice Go API on 127.0.0.1 with stubs/GoApiServer/data.json
# (another file through GOAPI_DATA, another port through GOAPI_PORT), points both endpoint settings at it,
# runs BrileNo with the given parameters and stops the stand-in again.
#   ./run.sh /RF:RESULT.TXT /CI:<client key> /DT:CONNECTTEST
set -euo pipefail
root="$(cd "$(dirname "$0")" && pwd)"
build=$(dotnet build "$root/BackEnd.sln" -nologo -v q 2>&1) || { echo "$build" >&2; exit 1; }
port="${GOAPI_PORT:-5080}"
mono "$root/stubs/GoApiServer/bin/Debug/net48/GoApiServer.exe" "${GOAPI_DATA:-$root/stubs/GoApiServer/data.json}" "$port" >&2 &
server=$!
trap 'kill $server' EXIT
for _ in $(seq 100); do
  (echo > "/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
  sleep 0.1
done
export GOAPI_LIVE_ENDPOINT="http://127.0.0.1:$port/" GOAPI_DEMO_ENDPOINT="http://127.0.0.1:$port/"
mono "$root/src/BrileNo/bin/Debug/net48/BrileNo.exe" "$@"
