using System;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace XFoundationOpen.Models;
/// <summary>
/// 会社(顧客)情報
/// </summary>


public partial class MCompany
{
    /// <summary>
    /// These three UI flags are JsonIgnore, so they never travel in JSON and are true again after
    /// each deserialization.
    /// </summary>
    [JsonIgnore]
    public bool Selectable { get; set; } = true;
    /// <summary>
    /// Only the flags are reset on deserialization. A body that omits XNo, PartnerName or
    /// SectionName keeps their "" initializers, so these come back empty, not null.
    /// </summary>
    [JsonIgnore]
    public bool Editable { get; set; } = true;
    /// <summary>
    /// Defaults for a new company are Active true and the other flags false. WorkFRule and
    /// DisplayOrder are null until set.
    /// </summary>
    [JsonIgnore]
    public bool Cancelable { get; set; } = true;

    /// <summary>
    /// 会社情報ID
    /// </summary>
    [Display(Name = "会社情報ID")]
    public long ID { get; set; }

    /// <summary>
    /// 有効フラグ
    /// </summary>
    [Display(Name = "有効")]
    public bool Active { get; set; } = true;

    /// <summary>
    /// ロールバックフラグ
    /// </summary>
    [Display(Name = "ロールバック")]
    public bool IsRolledBack { get; set; } = false;

    /// <summary>
    /// システム管理者フラグ
    /// </summary>
    [Display(Name = "システム管理者")]
    public bool IsSystemAdmin { get; set; } = false;

    /// <summary>
    /// VPNアクセス許可フラグ
    /// </summary>
    [Display(Name = "VPNアクセス許可")]
    public bool AccessAllowedVPN { get; set; } = false;

    /// <summary>
    /// メール送信フラグ
    /// </summary>
    [Display(Name = "メール送信許可")]
    public bool SendEmailEnabled { get; set; } = false;

    /// <summary>
    /// ワークフルール
    /// </summary>
    [Display(Name = "ワークフルール")]
    public int? WorkFRule { get; set; } = null;

    /// <summary>
    /// X番号
    /// </summary>
    [Display(Name = "X番号")]
    public string XNo { get; set; } = "";

    /// <summary>
    /// 取引先名
    /// </summary>
    [Display(Name = "取引先名")]
    public string PartnerName { get; set; } = "";

    /// <summary>
    /// XPG客先コード
    /// </summary>
    [Display(Name = "XPG客先コード")]
    public string SectionName { get; set; } = "";

    /// <summary>
    /// 表示順
    /// </summary>
    [Display(Name = "表示順")]
    public int? DisplayOrder { get; set; } = null;

    /// <summary>
    /// 使用アプリケーション
    /// </summary>
    [Display(Name = "使用アプリケーション")]
    public string? UseApplication { get; set; } = string.Empty;

    /// <summary>
    /// 登録者ID
    /// </summary>
    [Display(Name = "登録者ID")]
    public long AccountID { get; set; } = default;

    /// <summary>
    /// 更新者ID
    /// </summary>
    [Display(Name = "更新者ID")]
    public long AccountIDUpdater { get; set; } = default;

    /// <summary>
    /// 作成日時
    /// </summary>
    [Display(Name = "作成日時")]
    public DateTime TimeAdd { get; set; } = default;

    /// <summary>
    /// 最終更新日時
    /// </summary>
    [Display(Name = "最終更新日時")]
    public DateTime Tstamp { get; set; } = default;
}
