using System;

namespace SexyProxy
{
    /// <summary>调用方式标识</summary>
    [Flags]
    public enum InvocationFlags
    {
        /// <summary>默认方式</summary>
        None = 0,
        /// <summary>调用方法的返回值为空</summary>
        Void = 0x1,
        /// <summary>异步调用方法</summary>
        Async = 0x2
    }
}
