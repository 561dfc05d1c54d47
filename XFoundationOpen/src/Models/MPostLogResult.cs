namespace XFoundationOpen.Models;


/// <summary>
/// The log upload's reply; its members stand in MPostLogResult.Platform.cs.
/// </summary>
public partial class MPostLogResult
{

}
