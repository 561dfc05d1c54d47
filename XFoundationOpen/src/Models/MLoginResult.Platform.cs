using System;

namespace XFoundationOpen.Models;

/// <summary>
/// 一般登录的返回结果。
/// </summary>
public partial class MLoginResult : MResultBase
{
    /// <summary>
    /// 对应的公司Model。
    /// </summary>
    public MCompany Company { get; set; } = new();

    /// <summary>
    /// 对应的帐户Model。
    /// </summary>
    public MAccount Account { get; set; } = new();

    /// <summary>
    /// 系统代码。
    /// </summary>
    public string? SystemCode { get; set; }

    /// <summary>
    /// 系统名。
    /// </summary>
    public string? SystemName { get; set; }

    /// <summary>
    /// 会话凭证。用于后续伺服交握使用。
    /// </summary>
    public string SessionToken { get; set; } = string.Empty;

    /// <summary>
    /// 对应的会话凭证的到期时间。
    /// </summary>
    public DateTime ExpireUtcTime { get; set; }
}
