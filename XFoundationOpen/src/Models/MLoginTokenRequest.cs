namespace XFoundationOpen.Models;

/// <summary>
/// 用于本系统的安全登录模型。它应该只用在前端系统，让该系统获取远程密钥用，获取之后再放到MLoginRequest进行登录用。
/// 取得LoginToken时的Model类。
/// </summary>
public partial class MLoginTokenRequest
{
    /// <summary>
    /// 系统类型。
    /// </summary>
    public string SystemType { get; set; } = string.Empty;

    /// <summary>
    /// 程序类型。
    /// </summary>
    public string ProgramType { get; set; } = string.Empty;

    /// <summary>
    /// 公司代码。
    /// </summary>
    public string CompanyCode { get; set; } = string.Empty;

    /// <summary>
    /// 使用者名称。
    /// </summary>
    public string? Username { get; set; }

    // ---- 以下是用于登录身份校验的伴随码。 ------

    /// <summary>
    /// 节点（通讯对象）魔术代码。
    /// </summary>
    public string ClientMagicCode { get; set; } = string.Empty;

    /// <summary>
    /// 应用程序编号。
    /// </summary>
    public string ClientAppCode { get; set; } = string.Empty;

    /// <summary>
    /// 应用程序版本号。
    /// </summary>
    public string ClientAppVersion { get; set; } = string.Empty;

    /// <summary>
    /// 伴随码标签。
    /// </summary>
    public string ClientAppTag { get; set; } = string.Empty;

    /// <summary>
    /// 额外自选标记码2。
    /// </summary>
    public string Tag { get; set; } = string.Empty;
}
