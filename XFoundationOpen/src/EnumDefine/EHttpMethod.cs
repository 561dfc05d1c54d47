/*
 * Names five HTTP request methods with explicit values, spaced 100 apart except Patch at 800.
 */
namespace XFoundationOpen.EnumDefine
{
    /// <summary>
    /// HTTP请求方法
    /// </summary>
    public enum EHttpMethod
    {
        Get             =100,
        Put             =200,
        Post            =300,
        Delete          =400,
        Patch           =800,
    }
}
