/*
 * Lists the engine levels offered for an engine type. The named engine types and the default
 * branch both keep exactly the levels whose numeric value is 8 or less, so every type gets the
 * same list.
 */
using System.Linq;

namespace App2
{
    internal class EngineLevelCatalog
    {
        public static System.Collections.Generic.List<XFoundationOpen.UIModels.MEnumItem<CChessOpen.EEngineLevel>> GetEngineLevels(CChessOpen.ECChessEngineType engineType)
        {
            // Starts from every value of the level enum as items; the filter below only removes
            // entries.
            System.Collections.Generic.List<XFoundationOpen.UIModels.MEnumItem<CChessOpen.EEngineLevel>> list = XFoundationOpen.XEnum.ToList<CChessOpen.EEngineLevel>();
            switch (engineType)
            {
                default:
                    return list.Where(item => (int)item.Value <= 8).ToList();
                case CChessOpen.ECChessEngineType.FairyFish_20_800:
                case CChessOpen.ECChessEngineType.FairyFish_20_1200:
                case CChessOpen.ECChessEngineType.FairyFish_21_800:
                case CChessOpen.ECChessEngineType.FairyFish_21_1200:
                case CChessOpen.ECChessEngineType.YunQiGong:
                    return list.Where(item => (int)item.Value <= 8).ToList();
            }
        }
    }
}
