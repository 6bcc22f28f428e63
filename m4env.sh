# Sourced by start.sh and test.sh: the environment M4 and its stand-ins need on Mono.
export MONO_IOMAP=all
# The feeds look up the Windows time zone names "Eastern Standard Time" and "Central Standard Time"
# (BarChart): a zone folder that has them.
export TZDIR="${TMPDIR:-/tmp}/m4-zoneinfo"
if [ ! -e "$TZDIR/Eastern Standard Time" ]; then
  mkdir -p "$TZDIR" && ln -sf /usr/share/zoneinfo/* "$TZDIR"/ && ln -sf /usr/share/zoneinfo/America/New_York "$TZDIR/Eastern Standard Time"
fi
[ -e "$TZDIR/Central Standard Time" ] || ln -s /usr/share/zoneinfo/America/Chicago "$TZDIR/Central Standard Time"
# Mono keeps the machine registry in this folder. In it the DordaDor feed program's stand-in counts as
# installed: the IQ feed looks for the EXEDIR entry the feed program's installer writes, then starts
# RunIQFeed.exe beside the program (stubs/DordaDor/RunIQFeed).
export MONO_REGISTRY_PATH="${TMPDIR:-/tmp}/m4-registry"
iqfeed="$MONO_REGISTRY_PATH/LocalMachine/software/dtn/iqfeed"
mkdir -p "$iqfeed" && printf '<values>\n<value name="EXEDIR"\ntype="string">%s</value>\n</values>\n' \
    "$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)/bin/Debug" > "$iqfeed/values.xml"
