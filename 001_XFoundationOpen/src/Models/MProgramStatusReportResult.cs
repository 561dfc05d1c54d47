namespace XFoundationOpen.Models;

/// <summary>
/// This type adds nothing to MGeneralResult, so Success defaults to true here too.
/// </summary>
public class MProgramStatusReportResult : MGeneralResult
{
}
