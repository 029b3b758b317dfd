#!/usr/bin/env bash
# Starts stubs/Server on its sample data, then the app on the device stand-in with LANTAVIA_SERVER
# pointing at it. Run it after the README's build; PORT chooses the server's port (5080).
set -eu
cd "$(dirname "$0")"
port=${PORT:-5080}
exec 3< <(dotnet stubs/Server/bin/Debug/net10.0/Server.dll "$port")
server=$!
trap 'kill $server' EXIT
read -r serving <&3
# The phone's own home: the app keeps its database in its personal folder there.
mkdir -p .phone
LANTAVIA_SERVER="http://127.0.0.1:$port/" HOME="$PWD/.phone" dotnet LantaVia.Droid/bin/Debug/net10.0/LantaVia.Droid.dll
