namespace SexyProxy
{
    /// <summary>代理对象, 反向代理到目标实例</summary>
    public interface IReverseProxy
    {
        /// <summary>方法调用实现</summary>
        InvocationHandler InvocationHandler { get; }
    }
}
