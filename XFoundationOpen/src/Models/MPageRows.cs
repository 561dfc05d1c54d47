/*
 * Holds one page of rows together with its page number, page size and the total row count of the
 * whole set. It can convert that page to another row type while leaving the three counters
 * unchanged.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace XFoundationOpen.Models;

/// <summary>
/// 分页资料模型类。
/// </summary>
public class MPageRows<Row> where Row : class, new()
{
    /// <summary>
    /// 本分页内资料集所属分页的页码。
    /// </summary>
    public int PageIndex { get; set; }

    /// <summary>
    /// 一页的记录数量。
    /// </summary>
    public int PageSize { get; set; }

    /// <summary>
    /// 全部资料的总记录数量。
    /// </summary>
    public int TotalRows { get; set; }

    /// <summary>
    /// 资料集。
    /// </summary>
    public List<Row> Rows { get; set; }

    /// <summary>
    /// 将对象数组转化为指定模型的分页。
    /// </summary>
    /// <typeparam name="T">指定的模型类型。</typeparam>
    /// <returns>分页资料。</returns>
    public MPageRows<T> As<T>() where T : class, new()
    {
        // Only Rows goes through XModel.AsList. The counters are copied as they are, so TotalRows
        // still counts the whole result set rather than the converted list.
        return new MPageRows<T>
        {
            PageIndex = PageIndex,
            PageSize = PageSize,
            TotalRows = TotalRows,
            Rows = XModel.AsList<T>(Rows)
        };
    }

    /// <summary>
    /// 将对象数组转化为指定模型的分页。
    /// </summary>
    /// <typeparam name="T">指定的模型类型。</typeparam>
    /// <returns>分页资料。</returns>
    public Task<MPageRows<T>> AsTask<T>() where T : class, new()
    {
        // As runs synchronously before Task.FromResult wraps it, so a conversion exception is
        // thrown here instead of being stored in the returned task.
        return Task.FromResult(As<T>());
    }
}
