/*
 * Plays a sound whenever a piece is put on the board, picking a placement, capture or game-over
 * effect. The constructor registers with PlayManager.Instance, so the manager must be built first;
 * the manager then relays each move to OnPutPiece. Audio bytes are fetched from the resource
 * provider once per effect and kept in a dictionary. Playback runs on a thread-pool task, and any
 * exception it raises is discarded.
 */
using CChessOpen;
using CChessOpen.Models;
using CChessShared.ClientCore;
using System.Media;

namespace CChess.WindowsDesktop
{
    internal class ChessSoundPlayer : IPlayoutNotifier
    {
        private Dictionary<ESoundEffect, byte[]> audioCache = new Dictionary<ESoundEffect, byte[]>();

        internal ChessSoundPlayer()
        {
            PlayManager.Instance.RegisterNotifier(this);
        }

        public void OnNewPlayout(Playout playout)
        {
        }

        public void OnPutPiece(Playout playout, MMoveChess move)
        {
            ESoundEffect sEffect = ESoundEffect.PutPiece;
            // GameOver is picked only when the move also captures; a move that ends the game
            // without capturing gets the plain placement sound.
            if (move.IsAttacking)
            {
                sEffect = ESoundEffect.Capture;

                if (move.IsGameOver)
                    sEffect = ESoundEffect.GameOver;
            }

            // Lazy cache: the first move of each effect kind loads the bytes, and later moves
            // reuse them.
            if (!audioCache.ContainsKey(sEffect))
            {
                var aStream = IResourceProvider.Instance.GetAudioContent(sEffect);

                audioCache.Add(sEffect, aStream);
            }

            // Fire and forget
            Task.Run(async () => await this.PlaySound(audioCache[sEffect]));
        }

        private async Task PlaySound(byte[] audioContent)
        {
            try
            {
                // sorry, no support for cross-platform. Use other libiary if you like.
                using (MemoryStream soundContent = new MemoryStream(audioContent))
                using (SoundPlayer soundPlayer = new SoundPlayer(soundContent))
                {
                    soundPlayer.Play();
                    await Task.Delay(10);
                }
            }
            catch (Exception ee)
            {
                // do not echo sound, discard exception
            }
        }
    }
}
