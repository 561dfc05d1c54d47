namespace XFoundationOpen.Models;

/// <summary>
/// 资料模型类抽象基础类。
/// </summary>
public abstract class MModelBase
{
    /// <summary>
    /// 记录对应的ID。
    /// </summary>
    public long ID { get; set; }

    /// <summary>
    /// 临时变量标签属性。
    /// </summary>
    public string Tag { get; set; } = string.Empty;
}
