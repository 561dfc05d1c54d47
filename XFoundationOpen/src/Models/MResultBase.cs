using System.Text.Json;
using System.Text.Json.Serialization;

namespace XFoundationOpen.Models;

/// <summary>
/// Manager方法调用结果的基础类。
/// </summary>
public abstract class MResultBase : MModelBase
{
    /// <summary>
    /// 接口执行结果。
    /// </summary>
    public XFoundationOpen.LogSystem.EApiResult Result { get; set; }

    /// <summary>
    /// 错误讯息或调用警告信息。
    /// </summary>
    public string ErrorDescription { get; set; } = "";
}
