using System.ComponentModel;

namespace XFoundationOpen
{
    /// <summary>
    /// 账号信息对应的用户性别
    /// </summary>
    public enum EAccountGender
    {
        /// <summary>
        /// 男
        /// </summary>
        [Description("男")]
        Male = 1,

        /// <summary>
        /// 女
        /// </summary>
        [Description("女")]
        Female = 2,

        /// <summary>
        /// 未设置
        /// </summary>
        [Description("未设置")]
        Undefined = 9,
    }

    /// <summary>
    /// 账号恢复的方式
    /// </summary>
    public enum EAccountRecoveryMode
    {
        /// <summary>
        /// 通过安全问题和答案
        /// </summary>
        [Description("通过安全问题和答案")]
        BySafeQuestionAnswer = 10,

        /// <summary>
        /// 通过电子邮件
        /// </summary>
        [Description("通过电子邮件")]
        ByEmail = 20,

        /// <summary>
        /// 通过手机短信
        /// </summary>
        [Description("通过手机短信")]
        BySendSMS = 30,
        /// <summary>
        /// 通过人工处理
        /// </summary>
        [Description("通过人工处理")]
        ByService = 90,
    }

    /// <summary>
    /// 账号状态
    /// </summary>
    public enum EAccountStatus
    {
        /// <summary>
        /// 注册
        /// </summary>
        [Description("注册")]
        Registered = 10,

        /// <summary>
        /// 启用
        /// </summary>
        [Description("启用")]
        Active = 20,

        /// <summary>
        /// 锁定
        /// </summary>
        [Description("锁定")]
        Locked = 30,

        /// <summary>
        /// 禁用
        /// </summary>
        [Description("禁用")]
        Disabled = 40,

        /// <summary>
        /// 保号
        /// </summary>
        [Description("保号")]
        Reserved = 80,

        /// <summary>
        /// 删除
        /// </summary>
        [Description("删除")]
        Deleted = 90,
    }

    /// <summary>
    /// 账号类型
    /// </summary>
    public enum EAccountType
    {
        /// <summary>
        /// 系统管理员
        /// </summary>
        [Description("系统管理员")]
        SysAdmin = 10,

        /// <summary>
        /// 普通用户
        /// </summary>
        [Description("普通用户")]
        General = 20,
    }

    /// <summary>
    /// 系统状态
    /// </summary>
    public enum EBusinessSystemStatus : short
    {
        /// <summary>
        /// 注册
        /// </summary>
        [Description("注册")]
        Registered = 10,

        /// <summary>
        /// 启用
        /// </summary>
        [Description("启用")]
        Active = 20,

        /// <summary>
        /// 暂停
        /// </summary>
        [Description("暂停")]
        Suspend = 30,

        /// <summary>
        /// 禁用
        /// </summary>
        [Description("禁用")]
        Disabled = 40,

        /// <summary>
        /// 欠费
        /// </summary>
        [Description("欠费")]
        Arrearage = 50,

        /// <summary>
        /// 关闭
        /// </summary>
        [Description("关闭")]
        Closed = 90,
    }

    /// <summary>
    /// 系统类型
    /// </summary>
    public enum EBusinessSystemType : short
    {
        /// <summary>
        /// 主平台
        /// </summary>
        [Description("云桥平台")]
        BelvoTorPlatform = 100,

        /// <summary>
        /// 业务支撑系统
        /// </summary>
        [Description("业务支撑系统")]
        SupportSystem = 200,

        /// <summary>
        /// 应用或服务
        /// </summary>
        [Description("应用或服务")]
        BelvoTorApplication = 500,

        /// <summary>
        /// 客户第三方系统
        /// </summary>
        [Description("客户第三方系统")]
        GuestSystem = 900,
    }

    /// <summary>
    /// 常用页面路径
    /// </summary>
    public enum ECommonWebPages
    {
        /// <summary>
        /// 主页的URL
        /// </summary>
        [Description("http://www.platform.example/")]
        BelvoTorHomepage,
        /// <summary>
        /// These entries keep their address in the Description attribute. Their numbers are
        /// implicit from 0, so inserting an entry shifts every later value.
        /// </summary>
        [Description("https://www.platform.example/")]
        BelvoTorHomepageHttps,

        /// <summary>
        /// 平台的登录URL
        /// </summary>
        [Description("http://platform.example/Account/Login")]
        BelvoTorLogin,

        /// <summary>
        /// 平台的Feedback反馈URL
        /// </summary>
        [Description("http://www.platform.example/Feedback")]
        BelvoTorFeedback,

        /// <summary>
        /// log系统的主页日志地址
        /// </summary>
        [Description("http://hlog.platform.example/")]
        HLogSystemSite,

        /// <summary>
        /// Like the entries above, the address is read from Description.
        /// </summary>
        [Description("http://go.platform.example/")]
        ZhuluGoHome,

        [Description("http://cchess.platform.example/")]
        CChesHome,
        /// <summary>
        /// Same host as CChesHome; change both together if that host moves.
        /// </summary>
        [Description("http://cchess.platform.example/manual")]
        CChesHomeManualPage,

        /// <summary>
        /// Adding new pages at the end keeps existing numeric values unchanged.
        /// </summary>
        [Description("http://soundqueue.platform.example/")]
        SoundQueueHomePage,
    }

    /// <summary>
    /// 反馈主题状态
    /// </summary>
    public enum EFeedbackStatus
    {
        /// <summary>
        /// 新建
        /// </summary>
        [Description("新建")]
        New = 100,

        /// <summary>
        /// 待介入
        /// </summary>
        [Description("待介入")]
        Pending = 200,

        /// <summary>
        /// 关闭
        /// </summary>
        [Description("关闭")]
        Closed = 800,

        /// <summary>
        /// 删除
        /// </summary>
        [Description("删除")]
        Deleted = 900,
    }
}
