namespace SexyProxy
{
    /// <summary>实例处理异步函数的模式</summary>
    public enum AsyncInvocationMode
    {
        /// <summary>如果返回值不是 Task, 抛出异常</summary>
        Throw,
        /// <summary>把异步返回进行阻塞</summary>
        Wait
    }
}
