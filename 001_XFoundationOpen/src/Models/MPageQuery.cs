using System;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace XFoundationOpen.Models;

/// <summary>
/// 一覧用入力項目
/// </summary>
public class MPageQuery
{
    /// <summary>
    /// ユニークネーム
    /// </summary>
    public string Search { get; set; }

    /// <summary>
    /// Javascriptのソートトリガーと合わせる
    /// </summary>
    public string SortField { get; set; }

    /// <summary>
    /// null降順/True昇順/False降順
    /// </summary>
    public bool? SortAsc { get; set; }

    /// <summary>
    /// 検索ページインデックス
    /// </summary>
    public int PageIndex { get; set; }

    /// <summary>
    ///　検索ページサイズ
    /// </summary>
    public int PageSize { get; set; }

    /// <summary>
    /// 識別キー
    /// </summary>
    public long ID { get; set; }

    /// <summary>
    /// 関連キー
    /// </summary>
    public long AuxID { get; set; }

    /// <summary>
    /// Every number here, including Type, is 0 when the query omits it. Search, SortField and Text
    /// have no initializer and stay null.
    /// </summary>
    public int Type { get; set; }

    /// <summary>
    /// 検索文字
    /// </summary>
    public string Text { get; set; }
}
