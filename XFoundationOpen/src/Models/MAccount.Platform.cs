using System;

namespace XFoundationOpen.Models;

/// <summary>
/// 帳號基礎資訊的資料模型類別。
/// </summary>
public partial class MAccount
{
    /// <summary>
    /// 帳號ID。
    /// </summary>
    public long AccountID { get; set; }

    /// <summary>
    /// 登录帳號欄位。
    /// </summary>
    public string Username { get; set; } = string.Empty;

    /// <summary>
    /// 顯示帳號欄位。
    /// </summary>
    public string ScreenName { get; set; } = string.Empty;

    /// <summary>
    /// 帳號名欄位。NameOnCheque
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Email欄位。
    /// </summary>
    public string Email { get; set; } = string.Empty;

    /// <summary>
    /// 最近登录时间。
    /// </summary>
    public DateTime LoginUtcTime { get; set; } = DateTime.UtcNow;

    /// <summary>
    /// 头像图片编码。
    /// </summary>
    public string AvatarImageBase64 { get; set; } = string.Empty;

    /// <summary>
    /// 头像URL网址。
    /// </summary>
    public string AvatarUrl { get; set; } = string.Empty;

    /// <summary>
    /// 附加用的对象。
    /// </summary>
    public object? TagObject { get; set; }
}
