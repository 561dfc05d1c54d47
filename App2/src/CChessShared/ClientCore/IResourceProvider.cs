using CChessOpen;

namespace CChessShared.ClientCore;

/// <summary>
/// 资源提供者接口
/// </summary>
interface IResourceProvider
{
    /// <summary>
    /// 图片资源
    /// </summary>
    /// <param name="filename">文件名</param>
    /// <returns>图片内容</returns>
    byte[] GetImageContent(string filename);

    /// <summary>
    /// 声音资源
    /// </summary>
    /// <param name="sEffect">声音类别</param>
    /// <returns>声音内容</returns>
    byte[] GetAudioContent(ESoundEffect sEffect);

    /// <summary>
    /// 可执行文件的物理路径
    /// </summary>
    /// <param name="engineType">引擎类型</param>
    /// <returns>可执行文件</returns>
    string GetEngineExecutable(ECChessEngineType engineType, string version);

    /// <summary>
    /// 全局实例
    /// </summary>
    static IResourceProvider? Instance { get; set; }
}
