using System.Text.Json;
using System.Text.Json.Serialization;
using XFoundationOpen.Models;

namespace XFoundationOpen
{
    /// <summary>
    /// 定义客户端JSON序列化上下文。
    /// </summary>
    [JsonSerializable(typeof(MProgramStatus))]
    [JsonSerializable(typeof(MProgramStatusReportResult))]
    [JsonSerializable(typeof(MApiRequest))]
    [JsonSerializable(typeof(MApiException))]
    [JsonSerializable(typeof(MPageQuery))]
    [JsonSerializable(typeof(MFileCategory))]
    [JsonSerializable(typeof(MFile))]
    [JsonSerializable(typeof(MAjaxResult))]
    [JsonSerializable(typeof(MApiUnauthorized))]
    [JsonSerializable(typeof(MCompany))]
    [JsonSerializable(typeof(MAccount))]
    [JsonSerializable(typeof(MLoginRequest))]
    [JsonSerializable(typeof(MLoginResult))]
    [JsonSerializable(typeof(MLoginTokenRequest))]
    [JsonSerializable(typeof(MLoginTokenResult))]
    [JsonSerializable(typeof(MGeneralResult))]
    [JsonSerializable(typeof(MGetSaltResult))]
    [JsonSerializable(typeof(MLogPackage))]
    [JsonSerializable(typeof(MHLog))]
    [JsonSerializable(typeof(MPostLogResult))]
    [JsonSerializable(typeof(MDownloadFile))]
    public partial class XJsContext : JsonSerializerContext
    {
    }
}
