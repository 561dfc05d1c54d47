/*
 * Its only content is one message string, carried as-is.
 */
namespace XFoundationOpen.Models;

public partial class MApiException
{
    public string Message { get; set; }
}
