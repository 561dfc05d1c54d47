using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace XFoundationOpen.Models;

/// <summary>
/// プログラム稼動管理テーブル
/// </summary>
public partial class MLogPackage
{
    /// <summary>
    /// Selectable, Editable and Cancelable are JsonIgnore. They are never sent or read and are true
    /// after every deserialization.
    /// </summary>
    [JsonIgnore]
    public bool Selectable { get; set; } = true;

    [JsonIgnore]
    public bool Editable { get; set; } = true;

    /// <summary>
    /// The string properties start as "" but are nullable. A JSON null overwrites the default, so
    /// readers must still handle null. The IDs default to 0 and the DateTime values to
    /// DateTime.MinValue.
    /// </summary>
    [JsonIgnore]
    public bool Cancelable { get; set; } = true;

    /// <summary>
    /// 作成日時
    /// </summary>
    [Display(Name = "作成日時")]
    public DateTime TimeAdd { get; set; } = default;

    /// <summary>
    /// 更新日時
    /// </summary>
    [Display(Name = "更新日時")]
    public DateTime Tstamp { get; set; } = default;

    /// <summary>
    /// 顧客ID
    /// </summary>
    [Display(Name = "顧客ID")]
    public long CompanyID { get; set; } = 0;

    /// <summary>
    /// 顧客名
    /// </summary>
    [Display(Name = "顧客名")]
    public string? CompanyName { get; set; } = "";

    /// <summary>
    /// ユーザID
    /// </summary>
    [Display(Name = "ユーザID")]
    public long AccountID { get; set; } = 0;

    /// <summary>
    /// ユーザー名
    /// </summary>
    [Display(Name = "ユーザー名")]
    public string? NickName { get; set; } = "";

    /// <summary>
    /// 依頼日時
    /// </summary>
    [Display(Name = "依頼日時")]
    public DateTime TimeLog { get; set; } = default;

    /// <summary>
    /// 依頼者
    /// </summary>
    [Display(Name = "依頼者")]
    public string? Operator { get; set; } = "";

    /// <summary>
    /// 宛先
    /// </summary>
    [Display(Name = "宛先")]
    public string? Recipient { get; set; } = "";

    /// <summary>
    /// Unlike their neighbours, FileManagementID and FileName carry no Display attribute. Anything
    /// that reads Display(Name) finds none for them and must fall back to the property name.
    /// </summary>
    public long FileManagementID { get; set; } = 0;

    public string? FileName { get; set; } = "";

    /// <summary>
    /// 履歴
    /// </summary>
    [Display(Name = "履歴")]
    public string? History { get; set; } = "";

    /// <summary>
    /// 稼動プログラム
    /// </summary>
    [Display(Name = "プログラム稼働状況")]
    public string? AutomationTaskStatus { get; set; } = "";

    /// <summary>
    /// 添付ファイル
    /// </summary>
    [Display(Name = "添付ファイル")]
    public string? Attachments { get; set; } = "";

    /// <summary>
    /// プログラム名
    /// </summary>
    [Display(Name = "プログラム名")]
    public string? ProgramName { get; set; } = "";
}
