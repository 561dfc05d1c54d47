/*
 * Reports success, which starts as true until set otherwise, plus an optional error detail.
 */
namespace XFoundationOpen.Models;

public partial class MGeneralResult
{
    public bool Success { get; set; } = true;
    public string? ErrorDetail { get; set; }
}
