/*
 * Defines how the app loads raw resources, sound effects and engine commands, and keeps one
 * process-wide provider that SetCurrent installs and GetCurrent returns.
 */
using CChessOpen;

namespace App2
{
    internal interface IAssetProvider
    {
        /// <summary>
        /// Null until SetCurrent runs; the last provider set wins.
        /// </summary>
        private static IAssetProvider currentProvider;

        /// <summary>
        /// 按路径获取资源
        /// </summary>
        byte[] LoadResource(string path);

        /// <summary>
        /// 从资源获取音效
        /// </summary>
        byte[] LoadSound(ESoundEffect playSound);

        string GetEngineCommand(ECChessEngineType engineType, string engineKey);

        /// <summary>
        /// 获取一个工具类
        /// </summary>
        public static IAssetProvider GetCurrent()
        {
            return currentProvider;
        }

        /// <summary>
        /// 设置一个工具类
        /// </summary>
        public static void SetCurrent(IAssetProvider provider)
        {
            currentProvider = provider;
        }
    }
}
