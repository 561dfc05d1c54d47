using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using XFoundationOpen.BelvoTorTalk;

namespace XFoundationOpen.Models;

public partial class MProgramStatus
{
    /// <summary>
    /// 程序所属系统代码。
    /// </summary>
    public required EHWaresSystem System { get; set; }

    /// <summary>
    /// 程序类型。
    /// </summary>
    public required EProgramType ProgramType { get; set; }

    /// <summary>
    /// 程序版本号。
    /// </summary>
    public required string Version { get; set; } = string.Empty;

    /// <summary>
    /// 客户端ID。
    /// </summary>
    public string ClientID { get; set; } = string.Empty;

    /// <summary>
    /// 状态说明。
    /// </summary>
    public string StatusDescription { get; set; } = string.Empty;

    /// <summary>
    /// 上报次数。
    /// </summary>
    public int ReportCount { get; set; } = 1;

    /// <summary>
    /// 上报文本。
    /// </summary>
    public string ReportText { get; set; } = string.Empty;

    /// <summary>
    /// 附件文本。
    /// </summary>
    public string Attachment { get; set; } = string.Empty;
}
