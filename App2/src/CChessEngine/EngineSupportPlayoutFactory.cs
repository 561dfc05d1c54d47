/*
 * Makes the shared playout factory create an EnginePlayer wherever a side is played by an engine.
 */
using CChessOpen;
using CChessShared.ClientCore;

namespace CChessEngine {
    internal class EngineSupportPlayoutFactory : PlayoutFactory {
        protected override CChessPlayer CreateEnginePlayer (ECChessEngineType eType, EEngineLevel level, Playout playout, EChessColor playerColor) =>
            new EnginePlayer (eType, level, playout, playerColor);
    }
}
