/*
 * Classifies an EHWaresSystem value by membership in two fixed static lists and by one direct
 * comparison.
 */
namespace XFoundationOpen;

public class XGeneral
{
    /// <summary>
    /// Neither list is changed after initialisation, so each check is a plain Contains lookup.
    /// </summary>
    static List<EHWaresSystem> platformServiceSystems = new List<EHWaresSystem>()
    {
        EHWaresSystem.PlatformService,
        EHWaresSystem.MessageApp,
        EHWaresSystem.BusinessApplication,
        EHWaresSystem.ClientApp
    };

    static List<EHWaresSystem> belvotorProducts = new List<EHWaresSystem>()
    {
        EHWaresSystem.FileApp,
        EHWaresSystem.JobBoxApp,
        EHWaresSystem.OfficeApp,
        EHWaresSystem.StudyApp,
        EHWaresSystem.Game,
        EHWaresSystem.MyDisk,
        EHWaresSystem.CameraApp,
        EHWaresSystem.AlbumApp,
        EHWaresSystem.ExcelCenter,
        EHWaresSystem.VarietySign
    };

    public static bool IsPlatformServiceSystem(EHWaresSystem hwSystem)
    {
        return platformServiceSystems.Contains(hwSystem);
    }

    public static bool IsBelvoTorProduct(EHWaresSystem hwSystem)
    {
        return belvotorProducts.Contains(hwSystem);
    }

    /// <summary>
    /// BusinessApplication is also in platformServiceSystems, so this value answers true to both
    /// checks.
    /// </summary>
    public static bool IsExternalProjectOrProduct(EHWaresSystem hwSystem)
    {
        return hwSystem == EHWaresSystem.BusinessApplication;
    }

}
