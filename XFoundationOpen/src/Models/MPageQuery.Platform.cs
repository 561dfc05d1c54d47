/*
 * Builds a paging query from explicit arguments or, by reflection, from any object with SortLabel,
 * SortDirection, Page and PageSize properties. Each property is read on its own: one the object
 * lacks keeps the class default, and a read that throws falls back to the matching argument.
 */
using System;
using System.Reflection;

namespace XFoundationOpen.Models;

/// <summary>
/// 资料分页查询请求模型类。
/// </summary>
public partial class MPageQuery
{
    /// <summary>
    /// 读取资料的起始页面。从0开始。
    /// </summary>
    public int PageIndex { get; set; }

    /// <summary>
    /// 读取的资料集标识ID。
    /// </summary>
    public long ID { get; set; }

    /// <summary>
    /// 辅助标识码。
    /// </summary>
    public long AuxID { get; set; }

    /// <summary>
    /// 标识类型。
    /// </summary>
    public int Type { get; set; }

    /// <summary>
    /// 搜索文字。
    /// </summary>
    public string Search { get; set; } = string.Empty;

    /// <summary>
    /// 排序字段名。
    /// </summary>
    public string SortField { get; set; } = "ID";

    /// <summary>
    /// 排序方向。
    /// </summary>
    public bool? SortAsc { get; set; } = true;

    /// <summary>
    /// 分页大小。
    /// </summary>
    public int PageSize { get; set; } = int.MaxValue;

    /// <summary>
    /// 文字。
    /// </summary>
    public string Text { get; set; } = string.Empty;

    /// <summary>
    /// 将对象转换为MPageQuery模型
    /// </summary>
    /// <param name="o">模型对象</param>
    /// <param name="search">搜寻参数</param>
    /// <param name="sortField">排序字段</param>
    /// <param name="sortAsc">是否升序</param>
    /// <param name="pageIndex">页码</param>
    /// <param name="pageSize">页长</param>
    /// <returns></returns>
    public static MPageQuery From(object? o, string search = "", string sortField = "", bool? sortAsc = null, int pageIndex = 0, int pageSize = int.MaxValue)
    {
        // Search is the only field set from its argument in both branches.
        var query = new MPageQuery();
        query.Search = search;
        if (o == null)
        {
            // With no object the arguments are used as given, so the parameter defaults "" and
            // null replace the class defaults "ID" and true.
            query.SortField = sortField;
            query.SortAsc = sortAsc;
            query.PageIndex = pageIndex;
            query.PageSize = pageSize;
        }
        else
        {
            // 解析SortField
            var t = o.GetType();
            try
            {
                PropertyInfo? pi = t.GetProperty("SortLabel");
                if (pi != null)
                {
                    // A null label falls back to sortField.
                    query.SortField = pi.GetValue(o)?.ToString() ?? sortField;
                }
            }
            catch
            {
                query.SortField = sortField;
            }

            // 解析SortAsc
            try
            {
                PropertyInfo? pi = t.GetProperty("SortDirection");
                if (pi != null)
                {
                    // Any text but "descending", in any letter case, counts as ascending, so
                    // "Ascending", "None" and a null value all give true.
                    query.SortAsc = (pi.GetValue(o)?.ToString() ?? "").ToLower() != "descending";
                }
            }
            catch
            {
                // A failed read leaves the direction unknown rather than taking the sortAsc
                // argument.
                query.SortAsc = null;
            }

            // 解析Page
            try
            {
                PropertyInfo? pi = t.GetProperty("Page");
                if (pi != null)
                {
                    var page = pi.GetValue(o);
                    // The unboxing cast needs exactly an int, so a long or a string throws and the
                    // catch gives pageIndex; a null value gives pageIndex too.
                    query.PageIndex = page == null ? pageIndex : (int)page;
                }
            }
            catch
            {
                query.PageIndex = pageIndex;
            }

            // 解析PageSize
            try
            {
                PropertyInfo? pi = t.GetProperty("PageSize");
                if (pi != null)
                {
                    var ps = pi.GetValue(o);
                    // As with Page, a null value or one that is not an int gives pageSize.
                    query.PageSize = ps == null ? pageSize : (int)ps;
                }
            }
            catch
            {
                query.PageSize = pageSize;
            }
        }
        return query;
    }
}
