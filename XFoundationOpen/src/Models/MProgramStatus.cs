/*
 * Describes one program run: when it ran, the company section and account it ran for, and the
 * project, program and task. It also holds the requesting company section and account, the start
 * trigger, the progress notice and the program name used to run it. Display attributes give each
 * member its Japanese label. The ID members are nullable longs that start as null, while every
 * text member starts as an empty string. A text absent from the JSON therefore reads as empty
 * rather than null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace XFoundationOpen.Models;

public partial class MProgramStatus
{
    /// <summary>
    /// JsonIgnore keeps this out of both writing and reading, so a deserialized status always has
    /// it true until code clears it.
    /// </summary>
    [JsonIgnore]
    public bool Selectable { get; set; } = true;

    /// <summary>
    /// Like Selectable, this lives only in memory and is never carried through JSON.
    /// </summary>
    [JsonIgnore]
    public bool Editable { get; set; } = true;

    /// <summary>
    /// Also UI-only, so setting it changes nothing that gets serialized.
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
    /// プログラム稼働状況ID
    /// </summary>
    [Display(Name = "ログ管理ID")]
    public long ID { get; set; } = default;

    /// <summary>
    /// 稼働日時
    /// </summary>
    [Display(Name = "稼働日時")]
    public DateTime TimeLog { get; set; } = default;

    /// <summary>
    /// 顧客ID
    /// </summary>
    [Display(Name = "顧客ID")]
    public long? CompanyID { get; set; } = default;

    /// <summary>
    /// 會社部門名
    /// </summary>
    [Display(Name = "会社部門名")]
    public string? CompanySectionName { get; set; } = string.Empty;

    /// <summary>
    /// 会員
    /// </summary>
    [Display(Name = "アカウントID")]
    public long? AccountID { get; set; } = default;

    /// <summary>
    /// ニックネーム
    /// </summary>
    [Display(Name = "アカウント")]
    public string? NickName { get; set; } = string.Empty;

    /// <summary>
    /// プロジェクト名
    /// </summary>
    [Display(Name = "プロジェクト名")]
    public string? ProjectName { get; set; } = string.Empty;

    /// <summary>
    /// プログラム名
    /// </summary>
    [Display(Name = "プログラム名")]
    public string? ProgramName { get; set; } = string.Empty;

    /// <summary>
    /// タスク
    /// </summary>
    [Display(Name = "タスク")]
    public string? Task { get; set; } = string.Empty;

    /// <summary>
    /// 依頼者ID
    /// </summary>
    [Display(Name = "依頼者ID")]
    public long? CompanyIDRequestor { get; set; } = default;

    /// <summary>
    /// 依頼者(部門名)
    /// </summary>
    [Display(Name = "依頼者(部門名)")]
    public string? CompanySectionNameRequestor { get; set; } = string.Empty;

    /// <summary>
    /// 依頼者(会員)
    /// </summary>
    [Display(Name = "依頼者(アカウントID)")]
    public long? AccountIDRequestor { get; set; } = default;

    /// <summary>
    /// 依頼者(会員)
    /// </summary>
    [Display(Name = "依頼者(アカウント)")]
    public string? NickNameRequestor { get; set; } = string.Empty;

    /// <summary>
    /// スタートトリガー
    /// </summary>
    [Display(Name = "スタートトリガー")]
    public string StartingTrigger { get; set; } = string.Empty;

    /// <summary>
    /// 経過通知
    /// </summary>
    [Display(Name = "経過通知")]
    public string ProgressNotice { get; set; } = string.Empty;

    /// <summary>
    /// AWSでの実プログラム名
    /// </summary>
    [Display(Name = "AWSでの実プログラム名")]
    public string ExecutionProgramName { get; set; } = string.Empty;
}
