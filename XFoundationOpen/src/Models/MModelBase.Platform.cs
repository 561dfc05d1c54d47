namespace XFoundationOpen.Models;

/// <summary>
/// 资料模型类抽象基础类。
/// </summary>
public abstract partial class MModelBase
{
}
