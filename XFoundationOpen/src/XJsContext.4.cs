using System.Text.Json.Serialization;
using XFoundationOpen.Models;

namespace XFoundationOpen
{
    [JsonSerializable(typeof(MAccount))]
    [JsonSerializable(typeof(MAjaxResult))]
    [JsonSerializable(typeof(MApiException))]
    [JsonSerializable(typeof(MApiRequest))]
    [JsonSerializable(typeof(MApiUnauthorized))]
    [JsonSerializable(typeof(MCompany))]
    [JsonSerializable(typeof(MDownloadFile))]
    [JsonSerializable(typeof(MFile))]
    [JsonSerializable(typeof(MFileCategory))]
    [JsonSerializable(typeof(MGeneralResult))]
    [JsonSerializable(typeof(MGetSaltResult))]
    [JsonSerializable(typeof(MHLog))]
    [JsonSerializable(typeof(MLoginRequest))]
    [JsonSerializable(typeof(MLoginResult))]
    [JsonSerializable(typeof(MLoginTokenRequest))]
    [JsonSerializable(typeof(MLoginTokenResult))]
    [JsonSerializable(typeof(MLogPackage))]
    [JsonSerializable(typeof(MPageQuery))]
    [JsonSerializable(typeof(MPostLogResult))]
    [JsonSerializable(typeof(MProgramStatus))]
    [JsonSerializable(typeof(MProgramStatusReportResult))]
    public partial class XJsContext : JsonSerializerContext;
}
