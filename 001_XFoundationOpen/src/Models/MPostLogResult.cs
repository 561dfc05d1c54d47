namespace XFoundationOpen.Models;


/// <summary>
/// This class has no properties, so it serializes as an empty JSON object.
/// </summary>
public class MPostLogResult
{

}
