#!/usr/bin/env bash
# Builds the native stand-ins, the program and the tests, and runs the tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
export FONTCONFIG_FILE="$PWD/fonts.conf"
make -C stubs OUT="$PWD/stubs/build"
dotnet build PelnoVo.csproj -c Release
xvfb-run -a -s "-screen 0 1920x1080x24" dotnet test tests/PelnoVo.Tests -c Release --logger "console;verbosity=normal"
