#!/usr/bin/env bash
# Builds the native stand-ins, the program and the tests, and runs the tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
export FONTCONFIG_FILE="$PWD/fonts.conf"
export NUGET_PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}" DOTNET_CLI_HOME="${DOTNET_CLI_HOME:-$HOME}"
make -C stubs OUT="$PWD/stubs/build"
dotnet build PelnoVo.csproj -c Release
# The launcher: Mono's own runtime under the program's name. Main's single-instance check looks
# for another process of its own name, and Mono names another Mono process after its runtime's
# file, so the program is started through a copy of the runtime named like it.
cp "$(readlink -f "$(command -v mono)")" bin/Release/net48/DVCi2HD
dotnet build tests/PelnoVo.Tests -c Release
# Mono keeps HKCU under $HOME/.mono/registry: the tests get a home of their own; the test
# host loads the native stand-ins from LD_LIBRARY_PATH
LD_LIBRARY_PATH="$PWD/stubs/build" HOME="$(mktemp -d)" xvfb-run -a -s "-screen 0 1920x1080x24" dotnet test tests/PelnoVo.Tests -c Release --no-build --logger "console;verbosity=normal"
