#!/bin/bash
# Starts M4 on Mono under Xvfb, with the stand-in servers it reaches (see README). Build first:
#   dotnet build M4.slnx
cd "$(dirname "$0")/bin/Debug" || exit 1
. ../../m4env.sh
servers=()
for s in WebServices TalnetorServer FeedServers SynevelServer; do
  mono $s.exe < /dev/null > "$s.log" 2>&1 &
  servers+=($!)
done
trap 'kill "${servers[@]}" 2>/dev/null' EXIT
sleep 2
xvfb-run -a -s "-screen 0 1280x1024x24" mono M4.exe "$@"
