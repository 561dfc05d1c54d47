/*
 * Defines two short-backed enums: log levels from Debug (10) to Fatal (60) in steps of ten, each
 * tagged with a DescriptionAttribute display text, and API result codes where 0 means success.
 */
using System.ComponentModel;

namespace XFoundationOpen.LogSystem
{
    /// <summary>
    /// 日志级别
    /// </summary>
    public enum ELogLevel:short
    {
        /// <summary>
        /// Debug is numbered below Trace, so ordering levels by value ranks Debug lowest.
        /// </summary>
        [Description("调试")]           Debug           = 10,
        [Description("跟踪")]           Trace           = 20,
        [Description("信息")]           Information     = 30,
        [Description("警告")]           Warn            = 40,
        [Description("错误")]           Error           = 50,
        [Description("严重")]           Fatal           = 60,
    }

    /// <summary>
    /// API处理结果
    /// </summary>
    public enum EApiResult: short
    {
        Success                 = 0,
        /// <summary>
        /// API请求的对象空值，如空字符串
        /// </summary>
        NullResult              = 1,
        /// <summary>
        /// API不可用
        /// </summary>
        NotInService            = 101,
        InvalidPostContent      = 105,
        InvalidSalt             = 201,
        InvalidSystem           = 211,
        SystemExpired           = 221,
        InvalidPassword         = 231,
        /// <summary>
        /// NotLogin is the only negative code, so it sorts before Success even though it is listed
        /// later.
        /// </summary>
        NotLogin                = -1,

        ServerError             = 901,
        ProcessFailed           = 911,
        UnknowError             = 990,
    }
}
