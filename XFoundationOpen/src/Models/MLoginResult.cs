/*
 * Reports a login outcome: blocked state, failure count, a two-factor flag, and an optional nested
 * token result that carries its own login and two-factor flags.
 */
namespace XFoundationOpen.Models;

public partial class MLoginResult
{
    public bool IsBlocked { get; set; } = false;
    public int NumFailures { get; set; } = 0;
    public bool TwoFactorAshentication { get; set; } = false;
    public MLoginTokenResult? TokenResult { get; set; }
}

public partial class MLoginTokenResult
{
    public bool Login { get; set; } = false;
    public bool TwoFactorAshentication { get; set; } = false;
    public string? Token { get; set; }

}
