/*
 * Carries mail, password hash and company ID, with the ID held as text.
 */
namespace XFoundationOpen.Models;


public partial class MLoginRequest
{
    public string? Mail { get; set; }

    public string? HashedPassword { get; set; }

    public string? CompanyID { get; set; }
}
