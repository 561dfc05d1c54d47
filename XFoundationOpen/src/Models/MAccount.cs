/*
 * Holds one account record for JSON transport. It covers identity, the owning company, the account
 * type, mail settings, manager and login state, and timestamps. Several values have a second
 * string member with a similar name, such as AccountType and AccountTypeName. Nothing in this
 * class fills one member from the other, so whoever builds the record must set both.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace XFoundationOpen.Models;

public partial class MAccount
{
    /// <summary>
    /// JsonIgnore keeps Selectable, Editable and Cancelable out of JSON in both directions. Each
    /// new or deserialized account therefore starts with all three set to true.
    /// </summary>
    [JsonIgnore]
    public bool Selectable { get; set; } = true;
    [JsonIgnore]
    public bool Editable { get; set; } = true;
    [JsonIgnore]
    public bool Cancelable { get; set; } = true;

    public long ID { get; set; }
    public string? Mail { get; set; }

    public long CompanyID { get; set; }
    public string? CompanyName { get; set; }

    /// <summary>
    /// 会員種別
    /// </summary>
    public int? AccountType { get; set; }
    public string? AccountTypeName { get; set; }

    /// <summary>
    /// 登録担当になった日時
    /// </summary>
    public DateTime TstampAs { get; set; }
    public string? TstampAsDate { get; set; }

    /// <summary>
    /// 参照権のみか
    /// </summary>
    public bool OnlyAcceptance { get; set; }

    /// <summary>
    /// メール受信設定
    /// </summary>
    public int? ReceiveEMail { get; set; }
    public string? ReceiveEMailName { get; set; }

    /// <summary>
    /// 企業情報を一覧に表示するか
    /// </summary>
    public bool ViewComanyInfo { get; set; }

    /// <summary>
    /// 管理者権限(管理者になった日時)
    /// </summary>
    public DateTime TstampManager { get; set; }
    public string? TstampManagerDate { get; set; }

    /// <summary>
    /// パスワードのハッシュ化キー
    /// </summary>
    public string? Salt { get; set; }

    /// <summary>
    /// ログインを許可するか
    /// </summary>
    public bool AllowedLogin { get; set; }

    /// <summary>
    /// 管理者が発行したコード
    /// </summary>
    public Guid AuthenticationCode { get; set; }

    /// <summary>
    /// ブロックした日时
    /// </summary>
    public DateTime? BlockedTime { get; set; }

    /// <summary>
    /// This DateTime is non-nullable, so a value absent from the JSON leaves DateTime.MinValue
    /// here, while BlockedTime is left null.
    /// </summary>
    public DateTime Tstamp { get; set; }
    public DateTime TimeAdd { get; set; }
    public string? NickName { get; set; }
    public long LogDownload { get; set; }
    public bool ManageAccount { get; set; }
}
