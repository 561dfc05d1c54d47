/*
 * Holds a fixed version string and a fixed expiry date for the build.
 */
namespace App2
{
    internal class BuildInfo
    {
        internal const string Version = "0.8.2024.9";

        internal static System.DateTime ExpiryDate => expiryDate;

        private static readonly System.DateTime expiryDate = new System.DateTime(2030, 1, 1);
    }
}
