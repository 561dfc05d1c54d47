namespace SexyProxy
{
    /// <summary>定义可以设置方法调用实现的代理对象</summary>
    public interface ISetInvocationHandler
    {
        /// <summary>方法调用实现</summary>
        InvocationHandler InvocationHandler { set; }
    }
}
