namespace XFoundationOpen.Models;

/// <summary>
/// Ajax结果类。
/// </summary>
public partial class MAjaxResult : MApiResponseBase
{
    /// <summary>
    /// 反向伪造请求令牌。
    /// </summary>
    public string AntiForgeToken { get; set; } = string.Empty;
}
