/*
 * Gives AI players a random legal move. The current board goes to a move generator for the side to
 * move, and one of the returned moves is picked uniformly. When no move exists, the player gives
 * up instead.
 */
namespace AiPlayers
{
    internal abstract class RandomAiPlayer : App2.Player
    {
        private System.Random random;

        public RandomAiPlayer(CChessOpen.EPlayerType playerType, CChessShared.ClientCore.Playout gamePlayout, CChessOpen.EChessColor color) : base(playerType, gamePlayout, color)
        {
            random = new System.Random();
        }

        protected System.Collections.Generic.List<CChessOpen.Models.MMoveChess> GetLegalMoves() => new App2.MoveGenerator(playout.GetBoard()).GenerateMoves(playout.WaitMoveColor);

        protected CChessOpen.Models.MMoveChess PickRandomMove()
        {
            System.Collections.Generic.List<CChessOpen.Models.MMoveChess> list = GetLegalMoves();
            if (list.Count > 0)
            {
                // Next(n) yields a value from 0 to n-1, so the index is always valid.
                return list[random.Next(list.Count)];
            }
            return new CChessOpen.Models.MMoveChess(playout.WaitMoveColor, CChessOpen.EMoveChessType.giveUp);
        }
    }
}
