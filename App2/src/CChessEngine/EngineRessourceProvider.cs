/*
 * Locates engine executables under the application folder, in Engines/<engine type name>/ with a
 * fixed file name per type. The constructor throws XException when the application folder does not
 * exist. GetEngineExe returns the full path only when the file exists. It returns an empty string
 * for a missing file or for a type with no file name, such as Internal.
 */
using CChessOpen;
using CChessShared.ClientCore;
using XFoundationOpen.Exceptions;
using XSharedTools.DesktopTools;

namespace CChessEngine {

    internal class EngineRessourceProvider {

        internal EngineRessourceProvider () {
            applicationFolder = XFolder.GetApplicationFolder ();
            if (!Directory.Exists (applicationFolder)) throw new XException ("Cannot determine application folder");
        }

        private const string CCHESS_ENGINES_FOLDER = "Engines";
        protected string applicationFolder;

        protected string GetEngineExe (ECChessEngineType eType, string version) {
            var downExe = string.Empty;
            // The folder is named after the enum value, so Xiao resolves to
            // Engines/Xiao/BitStronger.exe.
            var dir = Path.Combine (applicationFolder, CCHESS_ENGINES_FOLDER, eType.ToString ());
            if (eType == ECChessEngineType.Elephant)
                downExe = Path.Combine (dir, "ElephantEye.exe");
            else if (eType == ECChessEngineType.Xiao)
                downExe = Path.Combine (dir, "BitStronger.exe");
            else if (eType == ECChessEngineType.Binghewusi)
                downExe = Path.Combine (dir, "Binghewusi.exe");
            else if (eType == ECChessEngineType.MarsEngine)
                downExe = Path.Combine (dir, "MarsEngine.exe");
            else if (eType == ECChessEngineType.Wiselixian)
                downExe = Path.Combine (dir, "ZWMEngine.exe");
            else if (eType == ECChessEngineType.Mrsd)
                downExe = Path.Combine (dir, "MrsdEngine.exe");
            return File.Exists (downExe) ? downExe : string.Empty;
        }
    }
}
