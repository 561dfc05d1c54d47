/*
 * Defines the shared enums for system identifiers, password modes, login sources, program types,
 * and location type and level. Each has explicit member values and, except ELoginSource, an
 * explicit short or byte underlying type; every member carries a DescriptionAttribute with its
 * display text, readable through System.ComponentModel. Values are spaced in groups so related
 * members can be added beside each other. ELocationType uses 1, 2 and 9 and ELocationLevel runs 3
 * to 8, one step per administrative tier, so the default value 0 of either enum matches no member.
 */
using System.ComponentModel;

namespace XFoundationOpen
{
    /// <summary>
    /// 为之系统标识
    /// </summary>
    public enum EHWaresSystem: short
    {
        /// <summary>
        /// Backed by short, so every value must stay within -32768 to 32767. Values sit in blocks,
        /// with gaps left for new members: the 1000s hold the BelvoTor members, and 2100 to 2700
        /// hold the Zhulu, XNotes, SoundQueue and XContacts members.
        /// </summary>
        [Description("未定义")]                      Undefined           = 0,
        /// <summary>
        /// Undefined is 0, so default(EHWaresSystem) and an unset field read as Undefined. Within
        /// the 1000s, members step by ten inside a group, and new groups start at larger jumps such
        /// as 1100, 1200, 1250 and 1300.
        /// </summary>
        [Description("为之平台")]                   BelvoTorPlatform      = 1000,
        [Description("为之平台服务")]               PlatformService       = 1010,
        [Description("为之客户端应用")]             ClientApp             = 1020,
        [Description("为之日志系统")]               BelvoTorLog           = 1100,
        [Description("为之MQTT服务系统")]           BelvoTorMqttServer    = 1110,
        [Description("为之消息系统")]               BelvoTorMessagingSystem = 1200,
        [Description("为之消息应用")]               MessageApp            = 1210,
        [Description("为之邮件系统")]               BelvoTorMailSystem    = 1250,
        [Description("为之文件应用")]               FileApp               = 1300,
        [Description("为之工作箱")]                 JobBoxApp             = 1310,
        [Description("为之办公应用")]               OfficeApp             = 1320,
        [Description("为之学习应用")]               StudyApp              = 1330,
        [Description("为之游戏")]                   Game                  = 1340,
        [Description("为之网盘")]                   MyDisk                = 1350,
        [Description("为之相机应用")]               CameraApp             = 1360,
        [Description("为之相册应用")]               AlbumApp              = 1370,
        [Description("为之Excel中心")]              ExcelCenter           = 1380,
        [Description("为之多样签名")]               VarietySign           = 1390,
        [Description("逐鹿围棋网站")]               ZhuluGoSite         = 2100,
        [Description("逐鹿围棋")]                   ZhuluGo             = 2110,
        [Description("逐鹿五子棋")]                 ZhuluGomoku         = 2150,
        [Description("逐鹿象棋网站")]               ZhuluCChessSite     = 2200,
        [Description("逐鹿象棋")]                   ZhuluCChess         = 2210,
        [Description("逐鹿国际象棋")]               ZhuluChess          = 2250,
        [Description("逐鹿推箱子")]                 ZhuluSokoban        = 2300,
        /// <summary>
        /// This member holds the 2400 group alone; the next group, at 2500, has three members ten
        /// apart (2500, 2510, 2520).
        /// </summary>
        [Description("逐鹿记账")]                   XNotes              = 2400,
        [Description("逐鹿音乐网站")]               SoundQueueWeb       = 2500,
        [Description("逐鹿音乐Hub")]                SoundQueueHub       = 2510,
        [Description("逐鹿音乐")]                   SoundQueue          = 2520,
        [Description("逐鹿通信录")]                 XContacts           = 2700,
        /// <summary>
        /// After 2700 the values leap to 5000, 6000, 6100 and 9000, each far below the short
        /// maximum, leaving wide free ranges between them.
        /// </summary>
        [Description("Asyda")]                      Asyda               = 5000,
        [Description("为之博客")]                   XBlog               = 6000,
        [Description("为之论坛")]                   XForum              = 6100,
        [Description("业务应用")]                   BusinessApplication = 9000,
    }

    /// <summary>
    /// 密码模式
    /// </summary>
    public enum EPasswordMode: byte
    {
        /// <summary>
        /// Byte-backed, so any new mode must be 0 to 255; 10 and 20 hold the plain hash modes,
        /// while 51 and 52 sit side by side for the two XFoundation modes.
        /// </summary>
        [Description("MD5")]                       Md5                 = 10,
        [Description("SHA1")]                      Sha1                = 20,
        [Description("XFoundation2021")]           XFoundation2021     = 51,
        [Description("XFoundation2025")]           XFoundation2025     = 52,
    }

    /// <summary>
    /// 登录来源标识
    /// </summary>
    public enum ELoginSource
    {
        /// <summary>
        /// No underlying type is given, so this enum is int-backed; its values 100 and 210 would
        /// also fit the short or byte used by the other enums here.
        /// </summary>
        [Description("Web页面登录")]                WebPage     = 100,
        [Description("逐鹿围棋Windows客户端")]       GoCLient    = 210,
    }

    /// <summary>
    /// 程序类型
    /// </summary>
    public enum EProgramType: byte
    {
        [Description("未定义")]                     Undefined                   = 0,
        /// <summary>
        /// The tens digit groups program kinds: 10 and 11 console and desktop, 21 and 22 phone
        /// apps, 51 background services, 61 and 65 web; Undefined, 0, is the default value.
        /// </summary>
        [Description("控制台程序")]                 ConsoleProgram              = 10,
        [Description("Windows桌面应用")]            WindowsDesktopApplication   = 11,
        [Description("安卓手机应用")]               AndroidApplication          = 21,
        [Description("苹果手机应用")]               IOsApplication              = 22,
        [Description("后台服务程序")]               BackendService              = 51,
        [Description("Web应用程序")]                WebSystem                   = 61,
        /// <summary>
        /// Within the 60s group, 62 to 64 and 66 to 69 stay free for further browser-side program
        /// types.
        /// </summary>
        [Description("Wasm浏览器应用")]             WasmApplication             = 65,
    }

    /// <summary>
    /// 地区类型
    /// </summary>
    public enum ELocationType: byte
    {
        /// <summary>
        /// 普通
        /// </summary>
        [Description("普通")]
        Normal                  =1,

        /// <summary>
        /// 单一子节点区域
        /// 例如：香港下级会显示香港特别行政区
        /// </summary>
        [Description("单一子节点区域")]
        SingleChildNode         =2,

        /// <summary>
        /// 跳过的单一子节点区域
        /// 例如：国家下一级为市，就跳过省直接到市。如阿根廷
        /// </summary>
        [Description("跳过的单一子节点区域")]
        SkipedSingleChildNode   =9,

    }

    /// <summary>
    /// 地区等级
    /// </summary>
    public enum ELocationLevel: byte
    {
        /// <summary>
        /// 国家级
        /// </summary>
        [Description("国家/地区")]          Country          = 3,

        /// <summary>
        /// 省、市、自治区级
        /// </summary>
        [Description("省/直辖市/自治区")]   Province         = 4,

        /// <summary>
        /// 市、镇、区级
        /// </summary>
        [Description("市/直辖区/地区")]     City             = 5,

        /// <summary>
        /// 区、县、旗级
        /// </summary>
        [Description("县/区")]           District         = 6,

        /// <summary>
        /// 街道、乡级
        /// </summary>
        [Description("街区/街道/乡镇")]      Street           = 7,

        /// <summary>
        /// 小区、街道、村级
        /// </summary>
        [Description("社区/居(村)委会")]   Community        = 8,
    }
}
