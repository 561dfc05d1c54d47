/*
 * Resolves image and sound files in folders beside the application and, when constructed,
 * registers itself as the current asset provider so other code reaches it through
 * IAssetProvider.GetCurrent. Engine command lookups go to the inherited path resolver.
 */
using App2;
using CChessOpen;
using CChessOpen.Models;
using System.IO;
using XFoundationOpen;

namespace AiPlayers {
    internal class ResourceLocator : EnginePathLocator, IAssetProvider {
        private const string ImagesFolderName = "Images";
        private const string ImageExtension = ".png";
        private const string AudioExtension = ".wav";

        private const string AudiosFolderName = "Audios";

        private string mImgFolder;
        private string audiosFolder;

        internal ResourceLocator() {
            IAssetProvider.SetCurrent(this);

            mImgFolder = Path.Combine(appFolder, ImagesFolderName);
            audiosFolder = Path.Combine(appFolder, AudiosFolderName);
        }

        /// <summary>
        /// Builds folder, name and extension into one path, e.g. LoadSound reads the XEnum.GetText
        /// name plus ".wav" from the Audios folder. A missing file gives an empty array instead of
        /// an exception.
        /// </summary>
        private byte[] LoadFile(bool isImage, string resourceName) {
            string fullPath = Path.Combine(isImage ? mImgFolder : this.audiosFolder, resourceName + (isImage ? ImageExtension : AudioExtension));
            if (!File.Exists(fullPath)) {
                return new byte[0];
            }
            return File.ReadAllBytes(fullPath);
        }

        public byte[] LoadResource(string resourceName) {
            return LoadFile(true, resourceName);
        }

        public byte[] LoadSound(ESoundEffect e) {
            return LoadFile(false, XEnum.GetText(e));
        }

        public string GetEngineCommand(ECChessEngineType engineType, string engineKey) {
            return this.ResolveExecutablePath(engineType, engineKey);
        }
    }
}
