/*
 * Carries a nonce and member ID for one system, which is fixed when the object is constructed.
 */
using XFoundationOpen.BelvoTorTalk;

namespace XFoundationOpen.Models;

public class MSsoNonce
{
    public MSsoNonce(EHWaresSystem system)
    {
        this.BelvoTorSystem = system;
    }

    public EHWaresSystem BelvoTorSystem { get; }
    public long MemberID { get; set; }
    public string? Nonce { get; set; }
}
