using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using XFoundationOpen.Models;

namespace XFoundationOpen;

[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MAccount))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MAjaxResult))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MApiException))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MApiRequest))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MApiUnauthorized))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MCompany))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MDownloadFile))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MFile))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MFileCategory))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MGeneralResult))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MGetSaltResult))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MHLog))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MLoginRequest))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MLoginResult))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MLoginTokenRequest))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MLoginTokenResult))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MLogPackage))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MPageQuery))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MPostLogResult))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MProgramStatus))]
[System.Text.Json.Serialization.JsonSerializable(typeof(XFoundationOpen.Models.MProgramStatusReportResult))]
[System.CodeDom.Compiler.GeneratedCode("System.Text.Json.SourceGeneration", "10.0.12.8005")]
public partial class XJsContext : System.Text.Json.Serialization.JsonSerializerContext, System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
{
    private static XJsContext defaultContext = new XJsContext(new System.Text.Json.JsonSerializerOptions { PropertyNameCaseInsensitive = true });
    private static readonly System.Text.Json.JsonSerializerOptions s_defaultOptions = new();

    /// <summary>
    /// The default <see cref="XFoundationOpen.XJsContext" /> associated with a default <see cref="System.Text.Json.JsonSerializerOptions" />.
    /// </summary>
    public static XFoundationOpen.XJsContext Default { get; } = new XFoundationOpen.XJsContext(new System.Text.Json.JsonSerializerOptions(s_defaultOptions));

    private static readonly System.Text.Json.JsonEncodedText PropName_AntiForgeToken = System.Text.Json.JsonEncodedText.Encode("AntiForgeToken");
    private static readonly System.Text.Json.JsonEncodedText PropName_ErrorCode = System.Text.Json.JsonEncodedText.Encode("ErrorCode");
    private static readonly System.Text.Json.JsonEncodedText PropName_ErrorMessage = System.Text.Json.JsonEncodedText.Encode("ErrorMessage");
    private static readonly System.Text.Json.JsonEncodedText PropName_ID = System.Text.Json.JsonEncodedText.Encode("ID");
    private static readonly System.Text.Json.JsonEncodedText PropName_Tag = System.Text.Json.JsonEncodedText.Encode("Tag");
    private static readonly System.Text.Json.JsonEncodedText PropName_ExceptionType = System.Text.Json.JsonEncodedText.Encode("ExceptionType");
    private static readonly System.Text.Json.JsonEncodedText PropName_ExceptionMessage = System.Text.Json.JsonEncodedText.Encode("ExceptionMessage");
    private static readonly System.Text.Json.JsonEncodedText PropName_StackTrace = System.Text.Json.JsonEncodedText.Encode("StackTrace");
    private static readonly System.Text.Json.JsonEncodedText PropName_ClassMethodName = System.Text.Json.JsonEncodedText.Encode("ClassMethodName");
    private static readonly System.Text.Json.JsonEncodedText PropName_Arguments = System.Text.Json.JsonEncodedText.Encode("Arguments");
    private static readonly System.Text.Json.JsonEncodedText PropName_Filename = System.Text.Json.JsonEncodedText.Encode("Filename");
    private static readonly System.Text.Json.JsonEncodedText PropName_Version = System.Text.Json.JsonEncodedText.Encode("Version");
    private static readonly System.Text.Json.JsonEncodedText PropName_Is64Bit = System.Text.Json.JsonEncodedText.Encode("Is64Bit");
    private static readonly System.Text.Json.JsonEncodedText PropName_Content = System.Text.Json.JsonEncodedText.Encode("Content");
    private static readonly System.Text.Json.JsonEncodedText PropName_FileSize = System.Text.Json.JsonEncodedText.Encode("FileSize");
    private static readonly System.Text.Json.JsonEncodedText PropName_FileHash = System.Text.Json.JsonEncodedText.Encode("FileHash");
    private static readonly System.Text.Json.JsonEncodedText PropName_DownloadUrls = System.Text.Json.JsonEncodedText.Encode("DownloadUrls");
    private static readonly System.Text.Json.JsonEncodedText PropName_OwnerCategoryID = System.Text.Json.JsonEncodedText.Encode("OwnerCategoryID");
    private static readonly System.Text.Json.JsonEncodedText PropName_Name = System.Text.Json.JsonEncodedText.Encode("Name");
    private static readonly System.Text.Json.JsonEncodedText PropName_ContentHash = System.Text.Json.JsonEncodedText.Encode("ContentHash");
    private static readonly System.Text.Json.JsonEncodedText PropName_length = System.Text.Json.JsonEncodedText.Encode("length");
    private static readonly System.Text.Json.JsonEncodedText PropName_CreateTime = System.Text.Json.JsonEncodedText.Encode("CreateTime");
    private static readonly System.Text.Json.JsonEncodedText PropName_ModifyTime = System.Text.Json.JsonEncodedText.Encode("ModifyTime");
    private static readonly System.Text.Json.JsonEncodedText PropName_AccessTime = System.Text.Json.JsonEncodedText.Encode("AccessTime");
    private static readonly System.Text.Json.JsonEncodedText PropName_ParentCategory = System.Text.Json.JsonEncodedText.Encode("ParentCategory");
    private static readonly System.Text.Json.JsonEncodedText PropName_Text = System.Text.Json.JsonEncodedText.Encode("Text");
    private static readonly System.Text.Json.JsonEncodedText PropName_Time = System.Text.Json.JsonEncodedText.Encode("Time");
    private static readonly System.Text.Json.JsonEncodedText PropName_Salt = System.Text.Json.JsonEncodedText.Encode("Salt");
    private static readonly System.Text.Json.JsonEncodedText PropName_DynamicSalt = System.Text.Json.JsonEncodedText.Encode("DynamicSalt");
    private static readonly System.Text.Json.JsonEncodedText PropName_LifeInSeconds = System.Text.Json.JsonEncodedText.Encode("LifeInSeconds");
    private static readonly System.Text.Json.JsonEncodedText PropName_ServerName = System.Text.Json.JsonEncodedText.Encode("ServerName");
    private static readonly System.Text.Json.JsonEncodedText PropName_AlternativeServer = System.Text.Json.JsonEncodedText.Encode("AlternativeServer");
    private static readonly System.Text.Json.JsonEncodedText PropName_ClientIPAddress = System.Text.Json.JsonEncodedText.Encode("ClientIPAddress");
    private static readonly System.Text.Json.JsonEncodedText PropName_Result = System.Text.Json.JsonEncodedText.Encode("Result");
    private static readonly System.Text.Json.JsonEncodedText PropName_ErrorDescription = System.Text.Json.JsonEncodedText.Encode("ErrorDescription");
    private static readonly System.Text.Json.JsonEncodedText PropName_MachineName = System.Text.Json.JsonEncodedText.Encode("MachineName");
    private static readonly System.Text.Json.JsonEncodedText PropName_Module = System.Text.Json.JsonEncodedText.Encode("Module");
    private static readonly System.Text.Json.JsonEncodedText PropName_Level = System.Text.Json.JsonEncodedText.Encode("Level");
    private static readonly System.Text.Json.JsonEncodedText PropName_Title = System.Text.Json.JsonEncodedText.Encode("Title");
    private static readonly System.Text.Json.JsonEncodedText PropName_Description = System.Text.Json.JsonEncodedText.Encode("Description");
    private static readonly System.Text.Json.JsonEncodedText PropName_BusinessID = System.Text.Json.JsonEncodedText.Encode("BusinessID");
    private static readonly System.Text.Json.JsonEncodedText PropName_LogUtcTime = System.Text.Json.JsonEncodedText.Encode("LogUtcTime");
    private static readonly System.Text.Json.JsonEncodedText PropName_SystemCode = System.Text.Json.JsonEncodedText.Encode("SystemCode");
    private static readonly System.Text.Json.JsonEncodedText PropName_CompanyCode = System.Text.Json.JsonEncodedText.Encode("CompanyCode");
    private static readonly System.Text.Json.JsonEncodedText PropName_Username = System.Text.Json.JsonEncodedText.Encode("Username");
    private static readonly System.Text.Json.JsonEncodedText PropName_TransferHash = System.Text.Json.JsonEncodedText.Encode("TransferHash");
    private static readonly System.Text.Json.JsonEncodedText PropName_SystemName = System.Text.Json.JsonEncodedText.Encode("SystemName");
    private static readonly System.Text.Json.JsonEncodedText PropName_SessionToken = System.Text.Json.JsonEncodedText.Encode("SessionToken");
    private static readonly System.Text.Json.JsonEncodedText PropName_Company = System.Text.Json.JsonEncodedText.Encode("Company");
    private static readonly System.Text.Json.JsonEncodedText PropName_Account = System.Text.Json.JsonEncodedText.Encode("Account");
    private static readonly System.Text.Json.JsonEncodedText PropName_ExpireUtcTime = System.Text.Json.JsonEncodedText.Encode("ExpireUtcTime");
    private static readonly System.Text.Json.JsonEncodedText PropName_SystemType = System.Text.Json.JsonEncodedText.Encode("SystemType");
    private static readonly System.Text.Json.JsonEncodedText PropName_ProgramType = System.Text.Json.JsonEncodedText.Encode("ProgramType");
    private static readonly System.Text.Json.JsonEncodedText PropName_ClientMagicCode = System.Text.Json.JsonEncodedText.Encode("ClientMagicCode");
    private static readonly System.Text.Json.JsonEncodedText PropName_ClientAppCode = System.Text.Json.JsonEncodedText.Encode("ClientAppCode");
    private static readonly System.Text.Json.JsonEncodedText PropName_ClientAppVersion = System.Text.Json.JsonEncodedText.Encode("ClientAppVersion");
    private static readonly System.Text.Json.JsonEncodedText PropName_ClientAppTag = System.Text.Json.JsonEncodedText.Encode("ClientAppTag");
    private static readonly System.Text.Json.JsonEncodedText PropName_OneTimeSalt = System.Text.Json.JsonEncodedText.Encode("OneTimeSalt");
    private static readonly System.Text.Json.JsonEncodedText PropName_ServerIdentity = System.Text.Json.JsonEncodedText.Encode("ServerIdentity");
    private static readonly System.Text.Json.JsonEncodedText PropName_ExpireSeconds = System.Text.Json.JsonEncodedText.Encode("ExpireSeconds");
    private static readonly System.Text.Json.JsonEncodedText PropName_SourceSystemCode = System.Text.Json.JsonEncodedText.Encode("SourceSystemCode");
    private static readonly System.Text.Json.JsonEncodedText PropName_Logs = System.Text.Json.JsonEncodedText.Encode("Logs");
    private static readonly System.Text.Json.JsonEncodedText PropName_Search = System.Text.Json.JsonEncodedText.Encode("Search");
    private static readonly System.Text.Json.JsonEncodedText PropName_SortField = System.Text.Json.JsonEncodedText.Encode("SortField");
    private static readonly System.Text.Json.JsonEncodedText PropName_SortAsc = System.Text.Json.JsonEncodedText.Encode("SortAsc");
    private static readonly System.Text.Json.JsonEncodedText PropName_PageIndex = System.Text.Json.JsonEncodedText.Encode("PageIndex");
    private static readonly System.Text.Json.JsonEncodedText PropName_PageSize = System.Text.Json.JsonEncodedText.Encode("PageSize");
    private static readonly System.Text.Json.JsonEncodedText PropName_AuxID = System.Text.Json.JsonEncodedText.Encode("AuxID");
    private static readonly System.Text.Json.JsonEncodedText PropName_Type = System.Text.Json.JsonEncodedText.Encode("Type");
    private static readonly System.Text.Json.JsonEncodedText PropName_LogCount = System.Text.Json.JsonEncodedText.Encode("LogCount");
    private static readonly System.Text.Json.JsonEncodedText PropName_System = System.Text.Json.JsonEncodedText.Encode("System");
    private static readonly System.Text.Json.JsonEncodedText PropName_ClientID = System.Text.Json.JsonEncodedText.Encode("ClientID");
    private static readonly System.Text.Json.JsonEncodedText PropName_StatusDescription = System.Text.Json.JsonEncodedText.Encode("StatusDescription");
    private static readonly System.Text.Json.JsonEncodedText PropName_ReportCount = System.Text.Json.JsonEncodedText.Encode("ReportCount");
    private static readonly System.Text.Json.JsonEncodedText PropName_ReportText = System.Text.Json.JsonEncodedText.Encode("ReportText");
    private static readonly System.Text.Json.JsonEncodedText PropName_Attachment = System.Text.Json.JsonEncodedText.Encode("Attachment");
    private static readonly System.Text.Json.JsonEncodedText PropName_Success = System.Text.Json.JsonEncodedText.Encode("Success");
    private static readonly System.Text.Json.JsonEncodedText PropName_NextReportSeconds = System.Text.Json.JsonEncodedText.Encode("NextReportSeconds");
}

public class XJson
{
    public static string ToJson(object o)
    {
        return JsonSerializer.Serialize(o);
    }

    public static string ToJson(object o, JsonSerializerContext context)
    {
        return JsonSerializer.Serialize(o, o.GetType(), context);
    }

    public static void ToJsonFile(object o, string filename)
    {
        var text = ToJson(o);
        File.WriteAllText(filename, text);
    }

    public static void ToJsonFile(object o, JsonSerializerContext context, string filename)
    {
        var text = ToJson(o, context);
        File.WriteAllText(filename, text);
    }

    public static T? ToObject<T>(string jsonText)
    {
        return JsonSerializer.Deserialize<T>(jsonText);
    }

    public static T? ToObject<T>(string jsonText, JsonSerializerContext context)
    {
        var type = typeof(T);
        return (T?)JsonSerializer.Deserialize(jsonText, type, context);
    }

    public static T? ToObjectFromFile<T>(string filename)
    {
        var text = File.ReadAllText(filename);
        return JsonSerializer.Deserialize<T>(text);
    }

    public static T? ToObjectFromFile<T>(string filename, JsonSerializerContext context)
    {
        var text = File.ReadAllText(filename);
        return ToObject<T>(text, context);
    }
}
