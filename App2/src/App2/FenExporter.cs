/*
 * Turns a board into FEN-style text. From a move list, it also builds a position string followed
 * by the moves played since the latest capture. ToFenWithMoves picks the start record and passes
 * its board to ToFen, which uses ToFenChar for pieces and FlushEmptyCount for runs of empty
 * squares.
 */
using CChessOpen;
using CChessOpen.Models;

namespace App2 {
    internal class FenExporter {
        public static string ToFen(Board board, EChessColor color, int round) {
            List<string> list = new();
            // Row 9 is written first and becomes the first rank of the output, and each row scans
            // columns 0 to 8.
            for (int row = 9; row >= 0; row--) {
                string str = string.Empty;
                int zCount = 0;
                for (int col = 0; col < 9; col++) {
                    MPiece piece = board.GetPieceAt(row, col);
                    if (piece.IsEmpty) {
                        zCount++;
                    }
                    else {
                        // Pending empties are written before the piece, e.g. red rooks only at
                        // columns 0 and 8 give "R7R".
                        FlushEmptyCount(ref zCount, ref str);
                        str += ToFenChar(piece);
                    }
                }
                FlushEmptyCount(ref zCount, ref str);
                list.Add(str);
            }
            return $"{string.Join("/", list.ToArray())} {(color == EChessColor.Black ? "b" : "w")} - - 0 {round}";
        }

        private static string ToFenChar(MPiece piece) {
            string str = "?";
            if (OpenTools.IsKing(piece.PieceType)) {
                str = "k";
            }
            else if (OpenTools.IsAdvisor(piece.PieceType)) {
                str = "a";
            }
            else if (OpenTools.IsBishop(piece.PieceType)) {
                str = "b";
            }
            else if (OpenTools.IsKnight(piece.PieceType)) {
                str = "n";
            }
            else if (OpenTools.IsRook(piece.PieceType)) {
                str = "r";
            }
            else if (OpenTools.IsCannon(piece.PieceType)) {
                str = "c";
            }
            else if (OpenTools.IsPawn(piece.PieceType)) {
                str = "p";
            }
            // Red pieces get upper case and other colours lower case. A type that matches no check
            // stays "?".
            return piece.Color == EChessColor.Red ? str.ToUpper() : str;
        }

        private static void FlushEmptyCount(ref int emptyCount, ref string rowText) {
            if (emptyCount > 0) {
                rowText += emptyCount.ToString();
                emptyCount = 0;
            }
        }

        public static string ToFenWithMoves(List<MoveRecord> list) {
            if (list.Count == 0) {
                return string.Empty;
            }
            List<string> moves = new List<string>();
            MoveRecord startRecord = list.First();
            EChessColor color = EChessColor.Red;
            // Walks back from the last record, e.g. records a, b, c, d where only b captured give
            // start b, the side opposite b's player, and the valid moves among c and d. With no
            // capture, the first record is the start, Red moves, and every valid move is listed,
            // including the first record's.
            for (int i = list.Count - 1; i >= 0; i--) {
                MoveRecord record = list[i];
                if (record.HasCapturedPiece()) {
                    startRecord = record;
                    color = OpenTools.GetOpponentColor(record.PlayerColor);
                    break;
                }
                if (record.IsVaidMove) {
                    moves.Insert(0, $"{record.From}{record.To}");
                }
            }
            string fen = ToFen(startRecord.GetBoard(), color, Math.Max(1, startRecord.Round));
            if (moves.Count > 0) {
                return fen + " moves " + string.Join(" ", moves.ToArray());
            }
            return fen;
        }
    }
}
