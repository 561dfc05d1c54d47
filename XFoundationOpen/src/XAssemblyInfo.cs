using System;
using System.Reflection;


namespace XFoundationOpen;

public class XAssemblyInfo
{
    public static string GetAssemblyVersion(Assembly? asm) {
        return asm?.GetName().Version?.ToString() ?? String.Empty;
    }

    public static string GetExecutingAssemblyVersion() {
        return GetAssemblyVersion(Assembly.GetExecutingAssembly());
    }
    
    public static string GetCallingAssemblyVersion() {
        return GetAssemblyVersion(Assembly.GetCallingAssembly());
    }
    
    public static string GetEntryAssemblyVersion() {
        return GetAssemblyVersion(Assembly.GetEntryAssembly());
    }
}
