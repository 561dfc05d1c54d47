using System.Text.Json.Serialization;

namespace XFoundationOpen
{
    /// <summary>
    /// JSON源代码生成上下文，用于高效且对 Trim 友好的 JSON 序列化和反序列化
    /// </summary>
    [JsonSerializable(typeof(Models.MAccount))]
    [JsonSerializable(typeof(Models.MAjaxResult))]
    [JsonSerializable(typeof(Models.MApiException))]
    [JsonSerializable(typeof(Models.MApiRequest))]
    [JsonSerializable(typeof(Models.MApiUnauthorized))]
    [JsonSerializable(typeof(Models.MCompany))]
    [JsonSerializable(typeof(Models.MDownloadFile))]
    [JsonSerializable(typeof(Models.MFile))]
    [JsonSerializable(typeof(Models.MFileCategory))]
    [JsonSerializable(typeof(Models.MGeneralResult))]
    [JsonSerializable(typeof(Models.MGetSaltResult))]
    [JsonSerializable(typeof(Models.MHLog))]
    [JsonSerializable(typeof(Models.MLoginRequest))]
    [JsonSerializable(typeof(Models.MLoginResult))]
    [JsonSerializable(typeof(Models.MLoginTokenRequest))]
    [JsonSerializable(typeof(Models.MLoginTokenResult))]
    [JsonSerializable(typeof(Models.MLogPackage))]
    [JsonSerializable(typeof(Models.MPageQuery))]
    [JsonSerializable(typeof(Models.MPostLogResult))]
    [JsonSerializable(typeof(Models.MProgramStatus))]
    [JsonSerializable(typeof(Models.MProgramStatusReportResult))]
    public partial class XJsContext : JsonSerializerContext
    {
    }
}
