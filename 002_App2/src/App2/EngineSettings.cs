using AiPlayers;
using CChessOpen;

namespace App2 {
    internal partial class EngineSettings {
        private readonly int mIndex;
        private ECChessEngineType m_engineType;
        private List<MoveRecord> mNodes;
        private ThinkoutEngine player;
        /// <summary>
        /// Starts at -1 until EngineLevel is assigned.
        /// </summary>
        private EEngineLevel m_engineLevel = EEngineLevel.Unknown;

        public EngineSettings(int index) {
            mIndex = index;
        }

        /// <summary>
        /// RequestId returns the index given to the constructor and never changes.
        /// </summary>
        public int RequestId {
            get { return mIndex; }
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
        /// <summary>
        /// Null until assigned.
        /// </summary>
        public List<MoveRecord> Moves {
            get { return mNodes; }
            set { mNodes = value; }
        }
    }
}
