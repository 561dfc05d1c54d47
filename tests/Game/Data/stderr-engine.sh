#!/bin/sh
# Test engine: writes one line to standard error, then hands over to Debian's UCCI engine.
echo "engine starting" >&2
exec /usr/games/fairy-stockfish
