#!/usr/bin/env bash
# Starts the program here: sets up the database, builds, starts the Graph API and Flow server
# stand-ins on localhost, points GraphURL at the Graph stand-in and runs the program under Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh
dotnet build src/dummyReader.csproj
bin=src/bin/Debug/net48

# The sample posts are dated today, so that they fall within Max days.
sed "s/2026-12-13/$(date -u +%F)/" stubs/graph_sample.json > "$bin/graph_data.json"
python3 stubs/graph_server.py "$bin/graph_data.json" 8089 &
graph=$!
python3 stubs/flow_server.py localhost superticker 80 &
flow=$!
trap 'kill $graph $flow' EXIT
sed -i 's|key="GraphURL" value="[^"]*"|key="GraphURL" value="http://localhost:8089"|' "$bin/dummyReader.exe.config"

xvfb-run -a -s "-screen 0 1024x768x24" mono "$bin/dummyReader.exe"
