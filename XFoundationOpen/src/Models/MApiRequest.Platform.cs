using System.Collections.Generic;
using System.Linq;

namespace XFoundationOpen.Models;

/// <summary>
/// Api请求。
/// </summary>
public partial class MApiRequest
{
    /// <summary>
    /// 构造函数。
    /// </summary>
    public MApiRequest()
    {
    }

    /// <summary>
    /// 构造函数。
    /// </summary>
    /// <param name="classMethodName">类方法名称。</param>
    /// <param name="args">参数集。</param>
    public MApiRequest(string classMethodName, params object?[]? args)
    {
        ClassMethodName = classMethodName;
        Arguments = args == null ? [] : args.ToList();
    }

    /// <summary>
    /// 类方法名称。
    /// </summary>
    public string ClassMethodName { get; set; }

    /// <summary>
    /// 执行参数。
    /// </summary>
    public List<object?> Arguments { get; set; }
}
