#!/usr/bin/env bash
# Starts the game as the engine would: serves the sample CDN on 127.0.0.1 with python3 -m http.server
# and a log server beside it, points CDN_URL and LOG_URL at them, runs the example and stops both.
# Argument: game (default, GameManager on Windows), main (the scene's Main), android (package update).
set -eu
cd "$(dirname "$0")"
port=${PORT:-8765}
python3 -m http.server "$port" --bind 127.0.0.1 --directory data/cdn >/dev/null 2>&1 &
cdn=$!
python3 logserver.py $((port + 1)) &
logs=$!
trap 'kill $cdn $logs 2>/dev/null' EXIT
export CDN_URL="http://127.0.0.1:$port" LOG_URL="http://127.0.0.1:$((port + 1))/carpLog/"
for _ in $(seq 50); do
  python3 -c "import urllib.request; urllib.request.urlopen('$CDN_URL/Windows/version.txt')" 2>/dev/null && break
  sleep 0.1
done
dotnet run --project Example.csproj -- "${1:-game}"
