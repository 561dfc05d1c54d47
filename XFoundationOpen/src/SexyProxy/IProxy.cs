namespace SexyProxy
{
    /// <summary>代理对象接口</summary>
    public interface IProxy
    {
        /// <summary>方法调用实现</summary>
        InvocationHandler InvocationHandler { get; }
    }
}
