#!/usr/bin/env bash
# One command on a clean checkout: installs and starts what is needed, builds, and runs the tests.
set -e
cd "$(dirname "$0")/.."
bash scripts/setup.sh
dotnet build Shops.slnx -nologo -v q
export MONO_IOMAP=all
xvfb-run -a dotnet test Shops.slnx --no-build -nologo
