/*
 * Pairs one untyped payload with a message text in a single result.
 */
namespace XFoundationOpen.Models;

public partial class MAjaxResult
{
    public object Data { get; set; }
    public string Message { get; set; }
}
