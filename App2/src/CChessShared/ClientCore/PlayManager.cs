/*
 * Keeps the games created in this session and relays game events to registered listeners. The
 * constructor publishes the instance through the static Instance property, so it must be built
 * before anything reads Instance. CreateNew builds a game through PlayoutFactory, makes it active
 * and announces it. OnNewPlayout and OnPutPiece forward to each notifier in registration order,
 * swallowing each listener's exception so the others still run. Board clicks go to whichever side
 * of the active game is a LocalPlayer.
 */
using CChessOpen;
using CChessOpen.Models;
using System.Collections.Generic;

namespace CChessShared.ClientCore
{
    internal class PlayManager : IPlayoutNotifier, IDisposable
    {
        public static PlayManager Instance { get; private set; }
        private List<IPlayoutNotifier> notifiers = new List<IPlayoutNotifier>();

        private List<Playout> playouts = new List<Playout>();
        internal Playout ActivePlayout { get; private set; } = null;

        internal PlayManager()
        {
            Instance = this;
        }

        internal void RegisterNotifier(IPlayoutNotifier notifier) => notifiers.Add(notifier);

        /// <summary>
        /// This only reports how many games are already held in memory; it loads nothing.
        /// </summary>
        internal int LoadSavedGames()
        {
            return playouts.Count;
        }

        internal bool CreateNew(MNewGame? newGame = null)
        {
            var playout = PlayoutFactory.Instance.New(newGame);
            playouts.Add(playout);
            ActivePlayout = playout;
            this.OnNewPlayout(ActivePlayout);

            return true;
        }

        /// <summary>
        /// ActivePlayout must be set first. When both sides are human, both receive the same click.
        /// </summary>
        public void UserInput(MChessPosition position)
        {
            if (ActivePlayout.RedPlayer is LocalPlayer lp)
                lp.UserInput(position);

            if (ActivePlayout.BlackPlayer is LocalPlayer lp2)
                lp2.UserInput(position);
        }

        /// <summary>
        /// Only NewGameRequest is acted on; any other command returns true without doing anything.
        /// A new-game request whose parameter is not an MNewGame returns false.
        /// </summary>
        internal bool Execute(EUICommand cmd, object? parameter)
        {
            if (cmd == EUICommand.NewGameRequest)
            {
                if (parameter is not MNewGame newGame)
                    return false;

                this.CreateNew(newGame);
            }

            return true;
        }

        public void OnNewPlayout(Playout playout)
            => notifiers.ForEach(n =>
            {
                try
                {
                    n.OnNewPlayout(playout);
                }
                catch { }
            });

        public void OnPutPiece(Playout playout, MMoveChess move)
            => notifiers.ForEach(n =>
            {
                try
                {
                    n.OnPutPiece(playout, move);
                }
                catch { }
            });

        public void Dispose()
        {
        }
    }
}
