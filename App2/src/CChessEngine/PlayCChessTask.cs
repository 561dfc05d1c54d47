/*
 * Carries one queued engine request: the ID that matches the reply, the engine type and level, the
 * requesting player and the move history.
 */
using CChessOpen;
using System.Collections.Concurrent;

namespace CChessEngine {

    internal class PlayCChessTask {

        public PlayCChessTask (int taskID) => TaskID = taskID;
        public int TaskID { get; }

        public ECChessEngineType EngineType { get; set; }
        public EEngineLevel Level { get; set; } = EEngineLevel.NA;
        public EnginePlayer EnginePlayer { get; set; } = null;
        public List<CChessShared.ClientCore.PlayHistoryNode> PlayHistory { get; set; } = null;
    }

}
