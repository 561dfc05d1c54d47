namespace XFoundationOpen.Models;

/// <summary>
/// The program status report's reply; its members stand in MProgramStatusReportResult.Platform.cs.
/// </summary>
public partial class MProgramStatusReportResult
{
}
