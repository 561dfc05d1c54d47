/*
 * Carries the settings for one engine request: an id fixed at construction, plus an engine type,
 * level, engine player and move list that callers set freely.
 */
using AiPlayers;
using CChessOpen;

namespace App2 {
    internal partial class EngineSettings {
        private readonly int mRequestId;
        private ECChessEngineType m_engineType;
        private List<MoveRecord> mNodes;
        private ThinkoutEngine player;
        /// <summary>
        /// Starts as Unknown until a caller assigns a level, while Player and Moves stay null until
        /// they are set.
        /// </summary>
        private EEngineLevel m_engineLevel = EEngineLevel.Unknown;

        public EngineSettings(int requestId) {
            mRequestId = requestId;
        }

        /// <summary>
        /// RequestId returns the id given to the constructor and never changes.
        /// </summary>
        public int RequestId {
            get { return mRequestId; }
        }
        public ECChessEngineType EngineType {
            get { return m_engineType; }
            set { m_engineType = value; }
        }
        public EEngineLevel EngineLevel {
            get { return m_engineLevel; }
            set { m_engineLevel = value; }
        }
        public ThinkoutEngine Player {
            get { return player; }
            set { player = value; }
        }
        public List<MoveRecord> Moves {
            get { return mNodes; }
            set { mNodes = value; }
        }
    }
}
