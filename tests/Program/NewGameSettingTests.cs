/*
 * Checks that SettingStore keeps the last new-game choice in Setting.json under the shared
 * application-data folder and gives defaults without that file. It also checks that every engine
 * type offers the same set of levels.
 */
using App2;
using CChessOpen;
using CChessOpen.Models;
using Xunit;

namespace Tests.Program;

public class NewGameSettingTests
{
    [Fact]
    public void LastNewGameChoicePersistsAndNoFileGivesDefaults()
    {
        // The store makes its folder; a file left there would be read as the last choice.
        SettingStore store = new();
        string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "LorvotraCChess", "Setting.json");
        // With the file gone, Load must give the defaults. The finally removes the file written by
        // this test, so later runs start without it too.
        File.Delete(file);
        try
        {
            // strict: true also fails when either object has members the other lacks.
            Assert.Equivalent(SettingStore.DefaultNewGame(), store.Load().NewGame, strict: true);

            // Each field is set, so a field lost in saving fails the check unless its value equals
            // the default.
            MNewGame choice = new()
            {
                RedIsHuman = false, RedEngineType = ECChessEngineType.xqwlight, RedEngineLevel = EEngineLevel.three,
                BlackIsHuman = true, BlackEngineType = ECChessEngineType.YunQiGong, BlackEngineLevel = EEngineLevel.eight,
                HandicapType = EHandicapType.Rook_Two, UndoMode = EUndoMode.RoundAndHalf,
            };
            store.Save(new MCChessSetting { NewGame = choice });

            // A new store has to read the saved file, since nothing from the first store's memory
            // is available to it.
            Assert.Equivalent(choice, new SettingStore().Load().NewGame, strict: true);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void EngineLevelsStopAtEight()
    {
        EEngineLevel[] levels = [EEngineLevel.Unknown, EEngineLevel.Rank, EEngineLevel.one, EEngineLevel.two, EEngineLevel.three,
            EEngineLevel.four, EEngineLevel.five, EEngineLevel.six, EEngineLevel.seven, EEngineLevel.eight];
        foreach (ECChessEngineType engineType in Enum.GetValues<ECChessEngineType>())
        {
            // Order sorts the catalog's levels, so their order is not tested. Every type must
            // offer exactly these ten values, Unknown and Rank included, and no nine or ten.
            Assert.Equal(levels, EngineLevelCatalog.GetEngineLevels(engineType).Select(item => item.Value).Order());
        }
    }
}
