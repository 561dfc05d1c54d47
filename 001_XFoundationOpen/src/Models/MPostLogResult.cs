namespace XFoundationOpen.Models;


/// <summary>
/// The log upload's reply; its members stand in MPostLogResult.2.cs.
/// </summary>
public partial class MPostLogResult
{

}
