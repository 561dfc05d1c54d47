#!/bin/sh
# Stand-in for the third-party UCCI engines, which are not shipped: lays out <dir>/Engines/<type>/<file>
# for each engine file that EnginePathLocator looks for, each a symlink to Debian's fairy-stockfish
# (apt-get install fairy-stockfish), which speaks UCCI and plays xiangqi.
# Usage: stubs/engines/layout-engines.sh <folder of the program>
set -e
for file in elephant_eye/ElephantEye.exe stockfish/BitStronger.exe eleeye/BingHeWuSi.exe mars/MarsEngine.exe \
	elephant_eye_imtech/ZWMEngine.exe xqwlight/MrsdEngine.exe; do
	mkdir -p "$1/Engines/${file%/*}"
	ln -sfn /usr/games/fairy-stockfish "$1/Engines/$file"
done
