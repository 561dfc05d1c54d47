using System;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace XFoundationOpen.Models;

/// <summary>
/// AccountName travels alongside AccountID. Nothing in this class keeps the two in step.
/// </summary>
public partial class MFileCategory
{
    /// <summary>
    /// These UI flags are JsonIgnore, so they are true after every deserialization.
    /// </summary>
    [JsonIgnore]
    public bool Selectable { get; set; } = true;

    [JsonIgnore]
    public bool Editable { get; set; } = true;

    [JsonIgnore]
    public bool Cancelable { get; set; } = true;


    /// <summary>
    /// カテゴリー
    /// </summary>
    public string? FileCategoryName { get; set; }

    /// <summary>
    /// 影響する実プログラムか
    /// </summary>
    public bool IsRealProgram { get; set; }

    /// <summary>
    /// 表示順序
    /// </summary>
    public int? DisplayOrder { get; set; }

    /// <summary>
    /// 登録会員
    /// </summary>
    public long AccountID { get; set; }

    /// <summary>
    /// 登録会員
    /// </summary>
    public string? AccountName { get; set; }

    /// <summary>
    /// 登録日時
    /// </summary>
    public DateTime TimeAdd { get; set; }
}
