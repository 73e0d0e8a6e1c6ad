#!/usr/bin/env bash
# Starts the stand-in server (stubs/StandIn, on 127.0.0.1:5100 and eSocket.POS on :5101) and then
# the in-store service on http://127.0.0.1:5000. Ctrl+C stops both.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Aura.sln
dotnet run --no-build --project stubs/StandIn &
standin=$!
trap 'kill $standin 2>/dev/null' EXIT
cd Aura.Service.InStore
dotnet run --no-build
