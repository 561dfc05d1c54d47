namespace XFoundationOpen.Models;

/// <summary>
/// 接口无访问权限异常类。
/// </summary>
public partial class MApiUnauthorized : MApiException
{
}
