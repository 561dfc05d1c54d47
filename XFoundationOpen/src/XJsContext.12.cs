using System.Text.Json.Serialization;
using XFoundationOpen.Models;

namespace XFoundationOpen;

//
// Client側で使用されるObjectのSource生成型
//
// Objectを追加するときにここにも追加する
//  AOT動作の検証方法
//    TestAOTで、[JsonSerializable(typeof(T))]の記述が
//    必要なtypeの型宣言を[JsonSerializable(typeof(T))]の形で記述して強制的な動作検査を行う
//    ここに追加すればなくても検査動作は動く
//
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
public partial class XJsContext: JsonSerializerContext
{
}
