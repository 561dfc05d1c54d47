/*
 * Reads a file embedded in this assembly under the XFoundationOpen.wwwroot resource prefix into a
 * byte array, and returns an empty array when no resource has that name.
 */
using System.Reflection;

namespace XFoundationOpen.wwwroot
{
    public class W3ResReader
    {
        public static byte[] LoadWwwResource(string resPathName)
        {
            var resName = "XFoundationOpen.wwwroot." + resPathName;
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resName))
            {
                if (stream == null)
                {
                    return new byte[0];
                }
                
                byte[] bytes = new byte[stream.Length];
                stream.Read(bytes, 0, bytes.Length);
                return bytes;
            }
        }
    }
}
