#!/usr/bin/env bash
# Starts the backend stand-in and the app in the phone host, pointed at each other.
set -euo pipefail
cd "$(dirname "$0")/.."
port=${MELDENO_BACKEND_PORT:-5080}
export MELDENO_DATA=${MELDENO_DATA:-$PWD/.meldeno-data}
export MELDENO_API_URL=http://127.0.0.1:$port/api/graphql
export MELDENO_GELADA_URL=http://127.0.0.1:$port/gelada/graphql
export MELDENO_CONTENT_URL=http://127.0.0.1:$port/content/graphql
export MELDENO_S3_URL=http://127.0.0.1:$port/s3
dotnet build stubs/PhoneHost/PhoneHost.csproj -v q -nologo -clp:ErrorsOnly >&2
dotnet build stubs/Backend/Backend.csproj -v q -nologo -clp:ErrorsOnly >&2
# A backend already running on the port (started on its own) is used as it is, and keeps its data.
if ! curl -s -o /dev/null "http://127.0.0.1:$port/"; then
  dotnet stubs/Backend/bin/Debug/net10.0/Backend.dll --port "$port" > "${TMPDIR:-/tmp}/meldeno-backend.log" 2>&1 &
  backend=$!
  trap 'kill $backend 2>/dev/null' EXIT
  for _ in $(seq 50); do curl -s -o /dev/null "http://127.0.0.1:$port/" && break; sleep 0.2; done
fi
dotnet stubs/PhoneHost/bin/Debug/net10.0/PhoneHost.dll
