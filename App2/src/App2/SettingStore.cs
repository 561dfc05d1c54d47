/*
 * Keeps the app's settings in a JSON file in a shared application-data folder. Load always returns
 * settings: a missing, unreadable or null-parsing file yields fresh settings whose new-game part
 * comes from DefaultNewGame. Save drops any write error, so a failed save is silent.
 */
namespace App2
{
    internal class SettingStore
    {
        private string settingFilePath;

        /// <summary>
        /// Creates the folder up front so Save can write without checking; only Save creates the
        /// file itself.
        /// </summary>
        public SettingStore()
        {
            string directory = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "LorvotraCChess");
            if (!System.IO.Directory.Exists(directory))
            {
                System.IO.Directory.CreateDirectory(directory);
            }
            settingFilePath = System.IO.Path.Combine(directory, "Setting.json");
        }
        /// <summary>
        /// Sets a human playing red against an engine on black, with engine type and level left
        /// Unknown, no handicap and undo mode None.
        /// </summary>
        public static CChessOpen.Models.MNewGame DefaultNewGame() => new CChessOpen.Models.MNewGame() {
            RedIsHuman = true,
            RedEngineType = CChessOpen.ECChessEngineType.Unknown,
            RedEngineLevel = CChessOpen.EEngineLevel.Unknown,
            BlackIsHuman = false,
            BlackEngineType = CChessOpen.ECChessEngineType.Unknown,
            BlackEngineLevel = CChessOpen.EEngineLevel.Unknown,
            HandicapType = CChessOpen.EHandicapType.None,
            UndoMode = CChessOpen.EUndoMode.None
        };

        public CChessOpen.Models.MCChessSetting Load()
        {
            if (System.IO.File.Exists(settingFilePath))
            {
                try
                {
                    CChessOpen.Models.MCChessSetting mCChessSetting = XFoundationOpen.XJson.ToObjectFromFile<CChessOpen.Models.MCChessSetting>(settingFilePath);
                    // A file that parses to null is treated like a missing one.
                    if (mCChessSetting is not null)
                    {
                        return mCChessSetting;
                    }
                }
                catch (System.Exception)
                {
                }
            }
            return new CChessOpen.Models.MCChessSetting {
                NewGame = DefaultNewGame()
            };
        }
        public void Save(CChessOpen.Models.MCChessSetting setting)
        {
            try
            {
                XFoundationOpen.XJson.ToJsonFile(setting, settingFilePath);
            }
            catch (System.Exception)
            {
            }
        }
    }
}
