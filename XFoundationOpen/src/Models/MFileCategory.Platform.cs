namespace XFoundationOpen.Models;

/// <summary>
/// 档案类别。
/// </summary>
public partial class MFileCategory : MModelBase
{
    /// <summary>
    /// 上层档案类别。
    /// </summary>
    public long ParentCategory { get; set; }
    /// <summary>
    /// 类别名称。
    /// </summary>
    public string Name { get; set; } = string.Empty;
}
