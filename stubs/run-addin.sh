#!/bin/bash
# Starts the stub server and the host stand-in with the add-in, after `dotnet build All.slnx`.
# Usage: stubs/run-addin.sh [port] [argument handed to the add-in, a search]
cd "$(dirname "$0")/.."
port=${1:-8080}
ini="$HOME/my_zdsr/zdcloud/zdcloud.ini"
if [ ! -f "$ini" ]; then
  mkdir -p "$(dirname "$ini")"
  printf '[djt]\nserver=http://127.0.0.1:%s/\n[Settings]\ndjtdownload=%s\n' "$port" "$HOME/zd_download" > "$ini"
fi
mono stubs/Server/bin/Debug/net48/Server.exe "$port" &
trap 'kill $!' EXIT
sleep 1
MONO_IOMAP=all mono stubs/Host/bin/Debug/net48/Host.exe "$2"
