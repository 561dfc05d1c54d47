/*
 * Observes playouts through PlayoutHub and plays one sound per piece placed. It picks an effect
 * from the move and caches each effect's bytes after the first load.
 */
using App2;
using CChessOpen;
using CChessOpen.Models;
using System.IO;

namespace AiPlayers {
    internal class SoundEffectPlayer : IPlayoutListener {
        Dictionary<ESoundEffect, byte[]> pSounds = new();

        internal SoundEffectPlayer() {
            PlayoutHub.GetInstance().AddObserver(this);
        }

        public void OnNewPlayout(CChessShared.ClientCore.Playout playout) {
        }

        public void OnPutPiece(CChessShared.ClientCore.Playout playout, MMoveChess move) {
            // GameOver is chosen only when the move is also attacking, so a non-attacking move
            // that ends the game plays the Move sound.
            ESoundEffect es = ESoundEffect.Move;
            if (move.IsAttacking) {
                es = ESoundEffect.Attack;
                if (move.IsGameOver) {
                    es = ESoundEffect.GameOver;
                }
            }

            if (!pSounds.ContainsKey(es)) {
                var audio = IAssetProvider.GetCurrent().LoadSound(es);
                pSounds.Add(es, audio);
            }

            // Playback runs off the calling thread, and any exception inside PlayAsync is
            // swallowed.
            Task.Run(async () => {
                await PlayAsync(pSounds[es]);
            });
        }

        private async Task PlayAsync(byte[] audio) {
            try {
                using MemoryStream memoryStream = new(audio);
                using System.Media.SoundPlayer sound = new(memoryStream);
                sound.Play();
                await Task.Delay(10);
            }
            catch (Exception) {

            }
        }
    }
}
