/*
 * Makes each engine-controlled player in a playout a ThinkoutEngine for the given engine type,
 * level and color.
 */
using App2;
using CChessOpen;
using CChessOpen.Models;
using CChessShared.ClientCore;

namespace AiPlayers
{
    internal class UcciEngineFactory : PlayoutFactory
    {
        protected override Player CreatePlayer(ECChessEngineType engineType, EEngineLevel level, Playout playout, EChessColor color)
        {
            return new ThinkoutEngine(engineType, level, playout, color);
        }
    }
}
