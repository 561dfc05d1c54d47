namespace XFoundationOpen.Models;

/// <summary>
/// 公司模型类。对应实体类CompanyService。
/// </summary>
public partial class MCompany
{
    /// <summary>
    /// 登录公司的ID。实体对应字段:CompanyID.
    /// </summary>
    public long CompanyID { get; set; }

    /// <summary>
    /// 登录公司代码。实体对应字段:Code.
    /// </summary>
    public string Code { get; set; } = string.Empty;

    /// <summary>
    /// 公司名称。对应实体属性：Name
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// 简称。对应实体属性：ShortName
    /// </summary>
    public string ShortName { get; set; } = string.Empty;

    /// <summary>
    /// 公司网站。对应实体属性：Url
    /// </summary>
    public string Url { get; set; } = string.Empty;

    /// <summary>
    /// 公司所使用的一些自定义的对象。这是临时性的变量，不会被储存。
    /// </summary>
    public object? ObjectTag { get; set; }
}
