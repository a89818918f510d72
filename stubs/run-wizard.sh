#!/usr/bin/env bash
# Starts the wizard against the stand-ins: sets up the machine (setup-standins.sh), builds and
# starts the stand-in server, builds the program and runs it under Mono in the folder run/ (the
# program writes its files and log into its working folder). Uses $DISPLAY, else xvfb-run.
set -euo pipefail
repo="$(cd "$(dirname "$0")/.." && pwd)"
"$repo/stubs/setup-standins.sh"
dotnet build "$repo/stubs/StandInServer" -v q -nologo
dotnet build "$repo/src" -v q -nologo
dotnet "$repo/stubs/StandInServer/bin/Debug/net10.0/StandInServer.dll" &
server=$!
trap 'kill $server' EXIT
mkdir -p "$repo/run" && cd "$repo/run"
export CAM_STANDIN_DATA="$repo/stubs/standin-data.json" MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then
  mono "$repo/src/bin/Debug/net48/CamAzureDeployer.exe"
else
  xvfb-run -a mono "$repo/src/bin/Debug/net48/CamAzureDeployer.exe"
fi
