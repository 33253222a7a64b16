#!/usr/bin/env bash
# The start: runs the time service replacement (stubs/TimeApi) on 127.0.0.1, runs the example with
# http_proxy pointing at it, then stops the replacement.
set -euo pipefail
cd "$(dirname "$0")/.."
port=${TIME_API_PORT:-18765}
dotnet build stubs/TimeApi/TimeApi.csproj -v q -nologo -clp:ErrorsOnly
dotnet build example/Example.csproj -v q -nologo -clp:ErrorsOnly
dotnet stubs/TimeApi/bin/Debug/net10.0/TimeApi.dll "$port" &
server=$!
trap 'kill "$server"' EXIT
for _ in $(seq 100); do
  (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
  sleep 0.1
done
env -u no_proxy -u NO_PROXY http_proxy="http://127.0.0.1:$port" dotnet example/bin/Debug/net10.0/Example.dll
