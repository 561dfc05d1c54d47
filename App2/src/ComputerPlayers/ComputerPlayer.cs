/*
 * Runs a computer player: a background loop polls every 10 ms, and when this player's colour is to
 * move and cx shows no pending search, it generates moves and requests an engine search, storing
 * the returned value in cy. ChooseEngineMove accepts a move list only when its first argument
 * equals cy. At low levels it may swap in a random candidate, then passes the move to A and clears
 * cx.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CChessOpen;
using CChessOpen.Models;
using A;
using XFoundationOpen;

namespace ComputerPlayers;

[PlayerKind(1)]
[EngineSetting(0)]
internal partial class ComputerPlayer : Player
{
    internal void ChooseEngineMove(int p1, List<MMoveChess> p2)
    {
        // The last entry of p2 is the chosen move; an empty list gives null, which falls to the
        // mismatch branch.
        var bStep = p2.LastOrDefault();

        // 做出各方水平均衡的下法:

        if (p1 == cy && bStep != null)
        {
            if (GetEngineLevel() <= EEngineLevel.pb && p2.Count > 0)
            {
                // 初级别总会电脑在赢的局面略过一些步数
                var oProbal = GetEngineLevel() == cj ? 76 : GetEngineLevel() == EEngineLevel.pb ? 50 : 10;
                // Next(100) returns 0 to 99, so at level cj, 76 of those values (76%) replace the
                // move with a random entry of p2.
                if (Random.Shared.Next(100) < oProbal)
                {
                    bStep = p2[Random.Shared.Next(p2.Count)];
                }
            }

            A(bStep);
        }
        else
        {
            // 不该出现
            XLogs.Fatal("Engine Thinkout Move task ID mismatch!!");
            A(ObstructMoveRandom());
        }

        // Cleared on both branches, so the polling loop can start the next request.
        cx = false;
    }

    protected override string GetDisplayName()
    {
        return "计算机 (" + XEnum.GetText(GetEngineLevel()) + ")";
    }

    internal ECChessEngineType GetEngineType()
    {
        return da;
    }

    internal EEngineLevel GetEngineLevel()
    {
        return db;
    }

    private sealed partial class ThinkRunner
    {
        internal async void StartThink()
        {
            while (true)
            {
                await Task.Delay(10);
                try
                {
                    if (dc.cx == false && dd.WaitMoveColor == ((ColoredPlayer)dc).B())
                    {
                        dc.cz = new MoveGenerator(dd.C()).A(((ColoredPlayer)dc).B());
                        // With no generated moves, cy is set to 0 and that same 0 is passed, so
                        // the id check succeeds and a single pd-type move goes to A without asking
                        // the engine.
                        if (dc.cz.Count == 0)
                        {
                            dc.cy = 0;
                            var bStep = new MMoveChess(((ColoredPlayer)dc).B(), EMoveChessType.pd);
                            dc.ChooseEngineMove(dc.cy, new() { bStep });
                            continue;
                        }

                        dc.cx = true;
                        // cx 多线程开关, 必须在cy之前设置,避免卡顿
                        dc.cy = EngineFactory.a().A(dc.GetEngineType(), dc.GetEngineLevel(), dc, dc.pr);
                    }
                }
                catch (Exception e)
                {
                    // A failed search request clears the busy flag, so the next poll asks again.
                    dc.cx = false;
                    XLogs.Fatal(e.Message);
                }
            }
        }
    }
}
