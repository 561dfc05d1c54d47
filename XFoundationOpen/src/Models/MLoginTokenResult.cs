namespace XFoundationOpen.Models;

/// <summary>
/// 取得LoginToken时的返回Model。
/// </summary>
public partial class MLoginTokenResult : MAjaxResult
{
    /// <summary>
    /// 一次性反向伪造请求令牌。用于在登录时的校验输入。
    /// </summary>
    public string Salt { get; set; } = string.Empty;

    /// <summary>
    /// 动态盐值。用于密码单次传送加密用的一次性随机盐值，有效期内只能被使用一次。
    /// </summary>
    public string OneTimeSalt { get; set; } = string.Empty;

    /// <summary>
    /// 服务器端唯一识别码。
    /// </summary>
    public string ServerIdentity { get; set; } = string.Empty;
    
    /// <summary>
    /// 凭证有效秒数。
    /// </summary>
    public int ExpireSeconds { get; set; } = 20;
}
