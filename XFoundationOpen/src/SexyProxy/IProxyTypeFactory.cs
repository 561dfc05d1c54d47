using System;

namespace SexyProxy
{
    /// <summary>代理类型的工厂抽象类</summary>
    public interface IProxyTypeFactory
    {
        /// <summary>根据基础类型创建代理类型</summary>
        Type CreateProxyType(Type sourceType);
    }
}
