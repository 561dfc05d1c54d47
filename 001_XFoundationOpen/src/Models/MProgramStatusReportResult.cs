namespace XFoundationOpen.Models;

/// <summary>
/// The program status report's reply; its members stand in MProgramStatusReportResult.2.cs.
/// </summary>
public partial class MProgramStatusReportResult
{
}
