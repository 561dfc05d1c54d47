namespace XFoundationOpen.Models;

/// <summary>
/// 一般登录请求发为MApiRequest的ClassMethodName设为SystemCode所使用的嵌入参数。
/// </summary>
public partial class MLoginRequest : MModelBase
{
    /// <summary>
    /// 待连接的系统软件代码。
    /// </summary>
    public string SystemCode { get; set; } = string.Empty;

    /// <summary>
    /// 待连接的公司代码。
    /// </summary>
    public string CompanyCode { get; set; } = string.Empty;

    /// <summary>
    /// 登录的帐号。
    /// </summary>
    public string Username { get; set; } = string.Empty;

    /// <summary>
    /// 反向伪造请求令牌。兼容密钥类型和文本。
    /// </summary>
    public string AntiForgeToken { get; set; } = string.Empty;

    /// <summary>
    /// 一次性随机盐值。
    /// </summary>
    public string DynamicSalt { get; set; } = string.Empty;

    /// <summary>
    /// 以散列演算计算的安全校验码。
    /// </summary>
    public string TransferHash { get; set; } = string.Empty;
}
