using System;

namespace XFoundationOpen.Models;

/// <summary>
/// 档案资料的模型类。对应实体类File
/// </summary>
public partial class MFile : MModelBase
{
    /// <summary>
    /// 档案归类ID。对应实体字段：OwnerCategoryID
    /// </summary>
    public long OwnerCategoryID { get; set; }

    /// <summary>
    /// 档案内容hash。对应实体字段：ContentHash
    /// </summary>
    public string ContentHash { get; set; } = string.Empty;

    /// <summary>
    /// 档名。对应实体字段：Name
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// 档案内容长度。
    /// </summary>
    public int length { get; set; }

    /// <summary>
    /// 档案的创建时间。
    /// </summary>
    public DateTime CreateTime { get; set; }

    /// <summary>
    /// 档案的修改时间。
    /// </summary>
    public DateTime ModifyTime { get; set; }

    /// <summary>
    /// 档案的摘讀取时间。
    /// </summary>
    public DateTime AccessTime { get; set; }

    /// <summary>
    /// 检查档案的散列值是否匹配。
    /// </summary>
    /// <param name="hash">要比对的散列值。</param>
    /// <returns>比对结果。</returns>
    public bool IsFileHashMatch(string hash)
    {
        return ContentHash.Equals(hash, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// 檢查是否符合篩選。
    /// </summary>
    /// <param name="filter">篩選文字。</param>
    /// <returns>比對結果。</returns>
    public bool IsMatchFilter(string filter)
    {
        if (string.IsNullOrWhiteSpace(filter))
        {
            return true;
        }
        return this.Name.Contains(filter, StringComparison.InvariantCultureIgnoreCase);
    }
}
