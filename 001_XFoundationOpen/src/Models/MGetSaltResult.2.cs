namespace XFoundationOpen.Models;

public class MGetSaltResult : MResultBase
{
    public string? Salt { get; set; }
    public string? DynamicSalt { get; set; }
    public int LifeInSeconds { get; set; }
    public string? ServerName { get; set; }
    public string? AlternativeServer { get; set; }
    public string? ClientIPAddress { get; set; }
}
