/*
 * Computes MD5, SHA-1, SHA-2 and SHA-3 digests of strings or byte arrays, as raw bytes or as
 * uppercase hex from XHex.Encode. Text overloads encode the string as UTF-8, with null treated as
 * empty, and pass the bytes to the byte-array overload. The String-suffixed methods wrap the byte
 * result in hex. Every call creates and disposes its own algorithm instance, so no state carries
 * between calls.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Security;
using XFoundationOpen.EnumDefine;

namespace XFoundationOpen;

public class XHasher
{
    /// <summary>
    /// 获取MD5摘要
    /// </summary>
    public static string GetMd5String(string source)
    {
        // The 16-byte MD5 digest becomes a 32-character hex string.
        return XHex.Encode(GetMd5(source));
    }
    /// <summary>
    /// 获取字节数组的MD5摘要
    /// </summary>
    public static string GetMd5String(byte[] data)
    {
        return XHex.Encode(GetMd5(data));
    }
    /// <summary>
    /// 获取MD5摘要
    /// </summary>
    public static byte[] GetMd5(string source)
    {
        // Null text hashes like an empty string; a null byte array is not replaced and makes
        // ComputeHash throw ArgumentNullException.
        return GetMd5(Encoding.UTF8.GetBytes(source ?? string.Empty));
    }
    /// <summary>
    /// 获取MD5摘要
    /// </summary>
    public static byte[] GetMd5(byte[] data)
    {
        using (MD5 m = MD5.Create())
        {
            return m.ComputeHash(data);
        }
    }

    /// <summary>
    /// 获取SHA1摘要
    /// </summary>
    public static string GetSha1String(string source)
    {
        return XHex.Encode(GetSha1(source));
    }
    /// <summary>
    /// 获取字节数组的SHA1摘要
    /// </summary>
    public static string GetSha1String(byte[] data)
    {
        return XHex.Encode(GetSha1(data));
    }
    /// <summary>
    /// 获取SHA1摘要
    /// </summary>
    public static byte[] GetSha1(string source)
    {
        return GetSha1(Encoding.UTF8.GetBytes(source ?? string.Empty));
    }
    /// <summary>
    /// 获取SHA1摘要
    /// </summary>
    public static byte[] GetSha1(byte[] data)
    {
        // SHA-1 gives 20 bytes, which is 40 hex characters.
        using (SHA1 m = SHA1.Create())
        {
            return m.ComputeHash(data);
        }
    }

    /// <summary>
    /// 获取SHA2摘要
    /// </summary>
    public static string GetSha2String(string source, EHashSize size)
    {
        return XHex.Encode(GetSha2(source, size));
    }
    /// <summary>
    /// 获取字节数组SHA2摘要
    /// </summary>
    public static string GetSha2String(byte[] data, EHashSize size)
    {
        return XHex.Encode(GetSha2(data, size));
    }
    /// <summary>
    /// 获取SHA2摘要
    /// </summary>
    public static byte[] GetSha2(string source, EHashSize size)
    {
        return GetSha2(Encoding.UTF8.GetBytes(source ?? string.Empty), size);
    }
    /// <summary>
    /// 获取SHA2摘要
    /// </summary>
    public static byte[] GetSha2(byte[] data, EHashSize size)
    {
        // Only S256, S384 and S512 are handled, giving 32, 48 and 64 bytes; any other EHashSize
        // value throws ArgumentOutOfRangeException.
        if (size == EHashSize.S256)
        {
            using (SHA256 m = SHA256.Create())
            {
                return m.ComputeHash(data);
            }
        }
        else if (size == EHashSize.S384)
        {
            using (SHA384 m = SHA384.Create())
            {
                return m.ComputeHash(data);
            }
        }
        else if (size == EHashSize.S512)
        {
            using (SHA512 m = SHA512.Create())
            {
                return m.ComputeHash(data);
            }
        }
        else
        {
            throw new ArgumentOutOfRangeException("size");
        }
    }

    /// <summary>
    /// 获取SHA3摘要
    /// </summary>
    public static string GetSha3String(string source, EHashSize size)
    {
        return XHex.Encode(GetSha3(source, size));
    }
    /// <summary>
    /// 获取字节数组的SHA3摘要
    /// </summary>
    public static string GetSha3String(byte[] data, EHashSize size)
    {
        return XHex.Encode(GetSha3(data, size));
    }
    /// <summary>
    /// 获取SHA3摘要
    /// </summary>
    public static byte[] GetSha3(string source, EHashSize size)
    {
        return GetSha3(Encoding.UTF8.GetBytes(source ?? string.Empty), size);
    }
    /// <summary>
    /// 获取SHA3摘要
    /// </summary>
    public static byte[] GetSha3(byte[] data, EHashSize size)
    {
        // The SHA3 Create calls throw PlatformNotSupportedException where the system crypto
        // library lacks SHA-3; other sizes throw as in GetSha2.
        if (size == EHashSize.S256)
        {
            using (SHA3_256 m = SHA3_256.Create())
            {
                return m.ComputeHash(data);
            }
        }
        else if (size == EHashSize.S384)
        {
            using (SHA3_384 m = SHA3_384.Create())
            {
                return m.ComputeHash(data);
            }
        }
        else if (size == EHashSize.S512)
        {
            using (SHA3_512 m = SHA3_512.Create())
            {
                return m.ComputeHash(data);
            }
        }
        else
        {
            throw new ArgumentOutOfRangeException("size");
        }
    }
}
