namespace XFoundationOpen.Models;

public partial class MGetSaltResult
{
    /// <summary>
    /// 処理完了したか
    /// </summary>
    public bool IsDone { get; set; }

    /// <summary>
    /// Salt is nullable with no default, so it stays null unless the sender fills it.
    /// </summary>
    public string? Salt { get; set; }

    /// <summary>
    /// ユーザーが存在しない
    /// </summary>
    public bool IsNotExistUser { get; set; }

    /// <summary>
    /// メールが届いてない
    /// </summary>
    public bool IsNotMail { get; set; }
}
