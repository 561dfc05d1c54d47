namespace XFoundationOpen.Models;

public partial class MProgramStatusReportResult:MModelBase
{
    /// <summary>
    /// 成功与否。
    /// </summary>
    public bool Success { get; set; }
    /// <summary>
    /// 下次汇报延迟秒数。
    /// </summary>
    public short NextReportSeconds {  get; set; }
}
