using System.Text.Json;
using System.Xml.Serialization;
using XFoundationOpen.BelvoTorTalk;

namespace XFoundationOpen.Models;

/// <summary>
/// Api应答基础类。
/// </summary>
public abstract class MApiResponseBase : MModelBase
{
    /// <summary>
    /// 错误代码。
    /// </summary>
    public int ErrorCode { get; set; }

    /// <summary>
    /// 错误讯息。
    /// </summary>
    public string ErrorMessage { get; set; } = string.Empty;
}
