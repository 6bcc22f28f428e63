#!/bin/bash
# Builds everything and runs the tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
. ./m4env.sh
# A fresh home for this run: the program keeps its settings, documents and databases there.
run_home="$(mktemp -d)"
dotnet build M4.slnx
HOME="$run_home" xvfb-run -a -s "-screen 0 1280x1024x24" mono bin/Debug/xunit/xunit.console.exe bin/Debug/M4.Tests.dll -noshadow "$@"
