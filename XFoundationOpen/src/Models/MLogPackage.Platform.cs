using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace XFoundationOpen.Models;

/// <summary>
/// 履历资料封装模型类。
/// </summary>
public partial class MLogPackage : MModelBase
{
    /// <summary>
    /// 商业系统ID。
    /// </summary>
    [JsonIgnore]
    public long BusinessSystemID { get; set; }

    /// <summary>
    /// 原始系统代码。
    /// </summary>
    public string SourceSystemCode { get; set; } = string.Empty;

    /// <summary>
    /// 履歷清單。
    /// </summary>
    public List<MHLog> Logs { get; set; } = [];
}
