#!/usr/bin/env bash
# Sets up what the program needs, builds, and starts Shops.exe on the display (under Xvfb where
# there is none).
set -e
cd "$(dirname "$0")/.."
bash scripts/setup.sh
dotnet build Shops/Shops.csproj -nologo -v q
export MONO_IOMAP=all
cd Shops/bin/Debug/net48
if [ -n "$DISPLAY" ]; then exec mono Shops.exe; else exec xvfb-run -a -s "-screen 0 1280x1024x24" mono Shops.exe; fi
