using System;
using XFoundationOpen.LogSystem;

namespace XFoundationOpen.Models;

/// <summary>
/// 履歷模型類別。
/// </summary>
public partial class MHLog : MModelBase
{
    /// <summary>
    /// 機器名稱。
    /// </summary>
    public string? MachineName { get; set; }

    /// <summary>
    /// 模組名稱。
    /// </summary>
    public string? Module { get; set; }

    /// <summary>
    /// 履歷記錄的嚴重程度。
    /// </summary>
    public ELogLevel Level { get; set; }

    /// <summary>
    /// 標題文字。
    /// </summary>
    public string? Title { get; set; }

    /// <summary>
    /// 說明文字。
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// 關聯業務ID。
    /// </summary>
    public long BusinessID { get; set; }

    /// <summary>
    /// 建立時間。
    /// </summary>
    public DateTime LogUtcTime { get; set; }
}
