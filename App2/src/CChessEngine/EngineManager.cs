/*
 * Queues engine requests and serves them from one background loop that polls every 20 ms. Each
 * dequeued task gets an idle engine of the resolved type from the pool, or a newly started one,
 * and a failure replies with an empty move list. Engines idle past their limit are quit on every
 * request and about every 20 seconds in the loop.
 */
using CChessOpen;
using CChessOpen.Models;
using CChessShared.ClientCore;
using System.Collections.Concurrent;
using XFoundationOpen.LogSystem;
using XSharedTools.DesktopTools;

namespace CChessEngine {
    internal class EngineManager : IDisposable {

        private XLog logger = new XLog ("EngineManager");

        /// <summary>
        /// The one shared instance; creating it starts the loop.
        /// </summary>
        internal static EngineManager Instance { get; } = new EngineManager ();

        public EngineManager () {
            Task.Run (async () => {
                var loopCounter = 0;
                while (true) {
                    // At most one task is started per 20 ms pass.
                    if (playChessTask.TryDequeue (out var playTask)) {
                        try {
                            GetEngine (playTask).Play (playTask);
                        } catch (Exception ex) {
                            logger.Error (ex);
                            // An empty reply lets the player fall back to a random move.
                            playTask.EnginePlayer.OnEngineMove (playTask.TaskID, new List<MMoveChess> ());
                            // Pauses a second after a failure, such as a missing engine
                            // executable, before serving the next task.
                            await Task.Delay (1000);
                        }
                    }
                    await Task.Delay (SLEEP_INTERVAL_MS);
                    // loopCounter starts at 0, so the first pass frees idle engines at once and
                    // then every 1000 passes of 20 ms, about 20 seconds plus processing time.
                    loopCounter -= SLEEP_INTERVAL_MS;
                    if (loopCounter < 0) {
                        loopCounter = FINTERVAL_MS;
                        FreeInactiveEngines ();
                    }
                }
            });
        }

        private const int SLEEP_INTERVAL_MS = 20;

        private CChessEngine GetEngine (PlayCChessTask playTask) {
            var eType = playTask.EngineType;
            // Internal picks a real engine by level: Lv1 or lower Wiselixian, up to Lv4 Xiao, up
            // to Lv7 Elephant; higher levels keep Internal, which runs the Elephant executable.
            if (eType == ECChessEngineType.Internal) {
                if (playTask.Level <= EEngineLevel.Lv1)
                    eType = ECChessEngineType.Wiselixian;
                else if (playTask.Level <= EEngineLevel.Lv4)
                    eType = ECChessEngineType.Xiao;
                else if (playTask.Level <= EEngineLevel.Lv7)
                    eType = ECChessEngineType.Elephant;
            }

            // Refreshing matching idle engines first stops the cleanup below from quitting the one
            // about to be reused.
            enginePool
            .Where (e => e.EngineType == eType && e.IsIdle)
            .ToList ()
            .ForEach (e => e.Activate ());
            FreeInactiveEngines ();
            var cEngine = enginePool.FirstOrDefault (e => e.EngineType == eType && e.IsIdle);
            if (cEngine != null) return cEngine;
            // A new engine is not idle until its handshake finishes, so Play waits for it; while
            // an engine of the same type is busy, another process is started.
            cEngine = new CChessEngine (eType, string.Empty);
            enginePool.Add (cEngine);
            return cEngine;
        }

        private void FreeInactiveEngines () => enginePool.Where (e => e.CanFree).ToList ().ForEach (e => FreeEngine (e));

        private Task FreeEngine (CChessEngine cEngine) {
            // Removed before disposing so no lookup returns an engine that is being quit.
            enginePool.Remove (cEngine);
            var free = new Task (async () => {
                cEngine.Dispose ();
                await Task.Delay (FREE_ENGINE_DELAY_MS);
            });
            free.Start ();
            return free;
        }

        private int taskIDGenerator = 1;
        private List<CChessEngine> enginePool = new List<CChessEngine> ();
        private ConcurrentQueue<PlayCChessTask> playChessTask = new ConcurrentQueue<PlayCChessTask> ();

        internal int RequestSolve (ECChessEngineType eType, EEngineLevel level, EnginePlayer ePlayer, Playout playout) {
            // Interlocked keeps IDs unique across threads; the first ID is 2.
            var taskID = Interlocked.Increment (ref taskIDGenerator);
            // The history is copied into a new list so moves made after queueing leave the queued
            // position unchanged.
            var playTask = new PlayCChessTask (taskID) { EngineType = eType, Level = level, EnginePlayer = ePlayer, PlayHistory = playout.PlayHistory.Select (n => n).ToList () };
            playChessTask.Enqueue (playTask);
            return taskID;
        }

        const int FREE_ENGINE_DELAY_MS = 2000;
        const int FINTERVAL_MS = 20 * 1000;

        /// <summary>
        /// Frees every pooled engine and waits on the tasks FreeEngine returns.
        /// </summary>
        public void Dispose () => Task.WaitAll (enginePool.ToList ().Select (e => FreeEngine (e)).ToArray ());
    }

}
