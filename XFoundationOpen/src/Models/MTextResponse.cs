namespace XFoundationOpen.Models;

/// <summary>
/// 文本应答模型。格式固化
/// </summary>
public class MTextResponse : MModelBase
{
    /// <summary>
    /// 错误代码。
    /// </summary>
    public int ErrorCode { get; set; }

    /// <summary>
    /// 错误讯息。
    /// </summary>
    public string ErrorMessage { get; set; } = string.Empty;

    /// <summary>
    /// 格式版本。
    /// </summary>
    public int FormatVersion { get; set; } = 1;

    /// <summary>
    /// 文本内容。
    /// </summary>
    public string ResponseText { get; set; } = string.Empty;
}
