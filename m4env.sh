# Sourced by start.sh and test.sh: the environment M4 and its stand-ins need on Mono.
export MONO_IOMAP=all
# The feeds look up the Windows time zone name "Eastern Standard Time": a zone folder that has it.
export TZDIR="${TMPDIR:-/tmp}/m4-zoneinfo"
if [ ! -e "$TZDIR/Eastern Standard Time" ]; then
  mkdir -p "$TZDIR" && ln -sf /usr/share/zoneinfo/* "$TZDIR"/ && ln -sf /usr/share/zoneinfo/America/New_York "$TZDIR/Eastern Standard Time"
fi
