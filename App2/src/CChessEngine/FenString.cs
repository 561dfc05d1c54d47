/*
 * Turns a board and its move history into the FEN-plus-moves text that CChessEngine sends after
 * "position fen". BoardStateToFen writes each board row as one slash-separated segment.
 * GetFenWithPlays picks a base board and appends the moves played since it.
 */
using CChessOpen;
using CChessOpen.Models;
using CChessShared.ClientCore;

namespace CChessEngine {

    internal class FenString {

        /// <summary>
        /// Unknown piece types map to "?"; red pieces are uppercase, so a red rook is "R" and a
        /// black cannon "c".
        /// </summary>
        private static string PieceToFenCharacter (MPiece piece) {
            string character = "?";
            if (OpenTools.IsKing (piece.PieceType)) character = "k";
            else if (OpenTools.IsAdvisor (piece.PieceType)) character = "a";
            else if (OpenTools.IsBishop (piece.PieceType)) character = "b";
            else if (OpenTools.IsKnight (piece.PieceType)) character = "n";
            else if (OpenTools.IsRook (piece.PieceType)) character = "r";
            else if (OpenTools.IsCannon (piece.PieceType)) character = "c";
            else if (OpenTools.IsPawn (piece.PieceType)) character = "p";
            return piece.Color == EChessColor.Red ? character.ToUpper () : character;
        }

        private struct FenLineState {
            public int emptyPieceCount;
            public string line;
        }

        public static string BoardStateToFen (
            BoardState boardState, EChessColor playerColor, int round) {

            var lines = new List<string> ();
            // Rows run from y 9 down to 0 and columns from x 0 to 8; a row with a red rook at x 0,
            // a red king at x 4 and the rest empty becomes "R3K4".
            for (var y = 9; y >= 0; y--) {
                var lineState = new FenLineState { line = string.Empty, emptyPieceCount = 0 };
                // Shares lineState with the loop so a run of empty squares is written before the
                // next piece and at the row's end.
                void aggregateEmptyPieceCount () {
                    if (lineState.emptyPieceCount > 0) {
                        lineState.line += lineState.emptyPieceCount.ToString ();
                        lineState.emptyPieceCount = 0;
                    }
                }

                for (var x = 0; x < 9; x++) {
                    var piece = boardState.GetPiece (y, x);
                    if (piece.IsEmpty)
                        lineState.emptyPieceCount++;
                    else {
                        aggregateEmptyPieceCount ();
                        lineState.line += PieceToFenCharacter (piece);

                    }
                }
                aggregateEmptyPieceCount ();
                lines.Add (lineState.line);
            }
            // "b" when Black is to move, otherwise "w", followed by "- - 0" and the round.
            var fenStr = $"{string.Join ("/", lines.ToArray ())} {(playerColor == EChessColor.Black ? "b" : "w")} - - 0 {round}";
            return fenStr;
        }

        public static string GetFenWithPlays (List<PlayHistoryNode> history) {
            // An empty history gives empty text, so the engine receives a bare "position fen ".
            if (history.Count == 0) return string.Empty;
            var plays = new List<string> ();
            var boardNode = history.First ();
            var boardNodeColor = EChessColor.Red;
            // Walks back to the latest node that removed a piece. That node's board becomes the
            // base, with the other side to move, and only valid moves after it are listed, in play
            // order. Without such a node, the first node's board is used with Red to move.
            for (var i = history.Count - 1; i >= 0; i--) {
                var h = history[i];
                if (h.IsTargetPieceRemoved) {
                    boardNode = h;
                    boardNodeColor = OpenTools.GetOpponentColor (h.PlayerColor);
                    break;
                }
                if (h.IsVaidMove) plays.Insert (0, $"{h.From}{h.To}");
            }
            // The round is at least 1.
            var baseFen = BoardStateToFen (boardNode.BoardState, boardNodeColor, Math.Max (1, boardNode.Round));
            if (plays.Count > 0)
                return baseFen + " moves " + string.Join (" ", plays.ToArray ());
            return baseFen;
        }
    }

}
