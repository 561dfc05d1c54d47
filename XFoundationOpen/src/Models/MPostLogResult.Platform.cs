namespace XFoundationOpen.Models;

/// <summary>
/// 提交履歷的返回結果Model。
/// </summary>
public partial class MPostLogResult : MResultBase
{
    /// <summary>
    /// 成功保存的資料項。
    /// </summary>
    public int LogCount { get; set; }
}
