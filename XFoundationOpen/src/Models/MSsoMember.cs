using System.Text.Encodings.Web;
using System.Text.Json;

namespace XFoundationOpen.Models;

/// <summary>
/// 代表SsoMember实体的模型类。
/// </summary>
public class MSsoMember
{
    /// <summary>
    /// 会员ID。属性对应Entity.SsoMember的MemberID属性。
    /// </summary>
    public long MemberID { get; set; }

    /// <summary>
    /// 用户名。属性对应Entity.SsoMember的Username属性。
    /// </summary>
    public string? Username { get; set; }

    /// <summary>
    /// 姓名。属性对应Entity.SsoMember的Name属性。
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// 显示名称。属性对应Entity.SsoMember的ScreenName属性。
    /// </summary>
    public string? ScreenName { get; set; }

    /// <summary>
    /// 电子邮箱。属性对应Entity.SsoMember的Email属性。
    /// </summary>
    public string? Email { get; set; }

    /// <summary>
    /// 头像图片数据。属性对应Entity.SsoMember的AvatarImageBase64属性。
    /// </summary>
    public string? AvatorImageBase64 { get; set; }

    /// <summary>
    /// 头像URL。属性对应Entity.SsoMember的AvatarUrl属性。
    /// </summary>
    public string? AvatarUrl { get; set; }

    /// <summary>
    /// 错误ID。属性对应Entity.SsoMember的ErrorCode属性。
    /// </summary>
    public int ErrorCode { get; set; }

    /// <summary>
    /// 错误讯息。属性对应Entity.SsoMember的ErrorMessage属性。
    /// </summary>
    public string? ErrorMessage { get; set; }
}
