#!/bin/sh
# Test engine that speaks UCCI with fixed replies. From the start position its pv moves go h2e2,
# b2e2, h2e2 and it plays h2e2; from any later position it resigns.
while read -r line; do
	case "$line" in
		ucci) echo "ucciok" ;;
		isready) echo "readyok" ;;
		"position fen "*" moves "*) resign=yes ;;
		position*) resign= ;;
		go*)
			if [ -n "$resign" ]; then
				echo "info depth 1 score 0 nodes 1 pv b0c2"
				echo "bestmove resign"
			else
				for move in h2e2 b2e2 h2e2; do echo "info depth 1 score 0 nodes 1 pv $move"; done
				echo "bestmove h2e2"
			fi ;;
		quit) exit 0 ;;
	esac
done
