namespace XFoundationOpen.Models;

public partial class MApiUnauthorized
{
}
