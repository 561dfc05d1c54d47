namespace XFoundationOpen; 

internal class AssemblyInfoConstants
{
    public const string APP_VERSION = "5.0.2025.9";
    public const string ASM_VERSION = "5.0.2025.9";
    public const string FILE_VERSION = "5.0.2025.9";
    
    public const string ASSEMBLY_COMPANY = "BelvoTor Studio";
    public const string BELVOTOR_STUDIO = ASSEMBLY_COMPANY;
    public const string ASSEMBLY_COPYRIGHT = "示例工作室版权所有 © 2016-2025";
    /// <summary>
    /// Follows ASSEMBLY_COMPANY through BELVOTOR_STUDIO, with " (tm)" appended.
    /// </summary>
    public const string ASSEMBLY_TRADEMARK = $"{BELVOTOR_STUDIO} (tm)";
}

public class OpenConstants
{
    /// <summary>
    /// Belvotor Session Key Name. Use for passing through web applications
    /// </summary>
    public const string BELVOTOR_SESSION_KEY_NAME = "HWARESSESSIONID";

    public const string DOWNLOAD_FILE_SERVER_LIST_FILENAME = "DownloadServers.txt";
    public const string DOWNLOAD_FILE_EXTENSION = ".dld";
    /// <summary>
    /// 128 MiB, i.e. 134,217,728 bytes, which still fits in an int.
    /// </summary>
    public const int DOWNLOAD_FILE_MAX_SINGLE_PIECE_SIZE = 1024 * 1024 * 128;
    /// <summary>
    /// 1 MiB, i.e. 1,048,576 bytes, so one maximum-size piece holds 128 chunks.
    /// </summary>
    public const int DOWNLOAD_FILE_CHUNK_SIZE_IN_BYTE = 1024 * 1024 * 1;
}
