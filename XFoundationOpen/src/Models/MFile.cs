using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace XFoundationOpen.Models;

/// <summary>
/// The UI state flags are JsonIgnore, so they do not travel in JSON and are true after
/// deserialization. FileCategoryID defaults to 0, Active to true and IsRolledBack to false.
/// TstampLogDownload is a non-nullable DateTime, so a file with no recorded download holds
/// DateTime.MinValue, not null. FileSize and DownLoadCount are 0 until set.
/// </summary>
public partial class MFile
{
    #region UIStates
    /// <summary>
    /// 選択可能かどうか
    /// </summary>
    [JsonIgnore]
    public bool Selectable { get; set; } = true;

    /// <summary>
    /// 編集可能かどうか
    /// </summary>
    [JsonIgnore]
    public bool Editable { get; set; } = true;

    /// <summary>
    /// 削除可能かどうか
    /// </summary>
    [JsonIgnore]
    public bool Cancelable { get; set; } = true;
    #endregion


    /// <summary>
    /// ファイル名
    /// </summary>
    [Display(Name = "ファイル名")]
    public string? FileName { get; set; }

    /// <summary>
    /// ファイルタイプ
    /// </summary>
    [Display(Name = "ファイルタイプ")]
    public string? FileType { get; set; }

    /// <summary>
    /// ファイルサイズ
    /// </summary>
    [Display(Name = "ファイルサイズ")]
    public long FileSize { get; set; }

    /// <summary>
    /// ファイルパス
    /// </summary>
    [Display(Name = "ファイルパス")]
    public string? FilePath { get; set; }

    /// <summary>
    /// アップロード日時
    /// </summary>
    [Display(Name = "アップロード日時")]
    public DateTime TimeAdded { get; set; }

    /// <summary>
    /// 最終更新日時
    /// </summary>
    [Display(Name = "最終更新日時")]
    public DateTime Tstamp { get; set; }

    /// <summary>
    /// カテゴリー
    /// </summary>
    [Display(Name = "カテゴリー")]
    public long FileCategoryID { get; set; } = 0;

    /// <summary>
    /// ダウンロード回数
    /// </summary>
    [Display(Name = "ダウンロード回数")]
    public int DownLoadCount { get; set; }

    /// <summary>
    /// 最終ダウンロード日時
    /// </summary>
    public DateTime TstampLogDownload { get; set; }

    /// <summary>
    /// 最終ダウンロードユーザー
    /// </summary>
    public string? LastDownloadUserName { get; set; }

/// <summary>
/// 有効かどうか
/// </summary>
    [Display(Name = "有効")]
    public bool Active { get; set; } = true;

    /// <summary>
    /// ロールバックフラグ
    /// </summary>
    [Display(Name = "ロールバック")]
    public bool IsRolledBack { get; set; } = false;
}
