using System.Reflection;

namespace SexyProxy
{
    /// <summary>根据方法或者属性来判断是否需要进行对应处理</summary>
    public delegate bool ProxyPredicate<in T>(T target, MethodInfo? method, PropertyInfo? property);
}
