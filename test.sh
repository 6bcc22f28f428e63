#!/bin/bash
# Builds everything and runs the tests under Mono and Xvfb, one test class a process (as the program
# runs one main window a process, with its statics; no app domain to unload at the end, which
# hung now and then), each with a fresh home: the program keeps its
# settings, documents and databases there. Arguments go to the xunit runner of a single run instead.
set -e
cd "$(dirname "$0")"
. ./m4env.sh
dotnet build M4.slnx
run() {
  local results; results="$(mktemp -d)/results.xml"
  HOME="$(mktemp -d)" setsid xvfb-run -a -s "-screen 0 1280x1024x24" mono bin/Debug/xunit/xunit.console.exe bin/Debug/M4.Tests.dll -noshadow -noappdomain -xml "$results" "$@" &
  local pid=$!
  # The program's own threads (feeds, brokers) may outlive the tests, as they would the program's
  # window: once the results are written the run gets 10 seconds to end, then it is ended.
  while kill -0 $pid 2>/dev/null && [ ! -s "$results" ]; do sleep 1; done
  for _ in 1 2 3 4 5 6 7 8 9 10; do kill -0 $pid 2>/dev/null || break; sleep 1; done
  kill -- -$pid 2>/dev/null || true
  wait $pid || true
  grep -q '<assembly [^>]* failed="0"[^>]* errors="0"' "$results"
}
if [ $# -gt 0 ]; then run "$@"; exit; fi
failed=""
for class in $(grep -ho "public class [A-Za-z]*Tests\b" tests/*.cs | awk '{print $3}'); do
  echo "== $class"
  run -class "M4.Tests.$class" || failed="$failed $class"
done
[ -z "$failed" ] || { echo "Failed:$failed"; exit 1; }
