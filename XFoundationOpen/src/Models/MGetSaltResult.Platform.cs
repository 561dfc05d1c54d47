/*
 * A salt response: a dynamic salt with its lifetime in seconds, plus server details.
 */
namespace XFoundationOpen.Models;

public partial class MGetSaltResult : MResultBase
{
    public string? DynamicSalt { get; set; }
    public int LifeInSeconds { get; set; }
    public string? ServerName { get; set; }
    public string? AlternativeServer { get; set; }
    public string? ClientIPAddress { get; set; }
}
