#!/bin/bash
# Builds everything and runs the tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
. ./m4env.sh
# A fresh folder for the user settings of this run (the program saves them as it runs).
export XDG_DATA_HOME="$(mktemp -d)"
dotnet build M4.slnx
xvfb-run -a -s "-screen 0 1280x1024x24" mono bin/Debug/xunit/xunit.console.exe bin/Debug/M4.Tests.dll -noshadow "$@"
