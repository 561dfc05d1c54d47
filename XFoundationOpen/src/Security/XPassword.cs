/*
 * Picks one hashing scheme from a password mode and routes every hash and verify call through it.
 * A store hash is built from the plain password and a salt and is what gets kept. A transfer hash
 * is built from that store hash and a one-time salt, so two sides that both hold the store hash
 * can compare a value that changes with each one-time salt. Verification recomputes the relevant
 * hash and compares the strings exactly, so both sides must use the same mode. The scheme classes
 * keep no state.
 */
using System;
using System.Text;

namespace XFoundationOpen.Security;

/// <summary>
/// 密码打包类。
/// </summary>
public class XPassword
{
    /// <summary>
    /// Set once in the constructor and never reassigned; every public method delegates to it.
    /// </summary>
    private XPasswordHashBase pwdHasher;

    /// <summary>
    /// Maps each known mode to its scheme. Any other value, such as an undefined integer cast to
    /// the enum, throws ArgumentOutOfRangeException, so no instance exists without a hasher.
    /// </summary>
    public XPassword(EPasswordMode passwordMode)
    {
        if (passwordMode == EPasswordMode.Md5)
        {
            pwdHasher = new XPasswordMd5();
        }
        else if (passwordMode == EPasswordMode.Sha1)
        {
            pwdHasher = new XPasswordSha1();
        }
        else if (passwordMode == EPasswordMode.XFoundation2021)
        {
            pwdHasher = new XPassword2021();
        }
        else if (passwordMode == EPasswordMode.XFoundation2025)
        {
            pwdHasher = new XPassword2025();
        }
        else
        {
            throw new ArgumentOutOfRangeException(nameof(passwordMode));
        }
    }

    /// <summary>
    /// 获取密码的长期散列值。用于How系统储存密码。
    /// </summary>
    /// <param name="plainPassword"></param>
    /// <param name="salt"></param>
    /// <returns></returns>
    public string GetStoreHash(string plainPassword, long salt)
    {
        // The long salt becomes its decimal text, e.g. 12345 becomes "12345", so it hashes the
        // same as the string overload given that text.
        return GetStoreHash(plainPassword, salt.ToString());
    }

    /// <summary>
    /// 获取密码的长期散列值。用于How系统储存密码。
    /// </summary>
    /// <param name="plainPassword"></param>
    /// <param name="salt"></param>
    /// <returns></returns>
    public string GetStoreHash(string plainPassword, string salt)
    {
        return pwdHasher.GetStoreHash(plainPassword, salt);
    }

    /// <summary>
    /// 获取转运散列值。用于连接身份匹配。
    /// </summary>
    /// <param name="storeHash">在数据库中储存的密码散列值。</param>
    /// <param name="oneTimeSalt"></param>
    /// <returns></returns>
    public string GetTransferHash(string storeHash, string oneTimeSalt)
    {
        return pwdHasher.GetTransferHash(storeHash, oneTimeSalt);
    }

    /// <summary>
    /// 验证密码是否正确。
    /// 用于在GUI界面直接校验，而在通讯时，可用短期散列值和GetSecurityHash获取校验值进行校验。
    /// </summary>
    /// <param name="plainPassword">使用者输入的明文密码。</param>
    /// <param name="salt"></param>
    /// <param name="storedHash">在数据库中储存的秘钥散列值。</param>
    /// <returns></returns>
    public bool VerifyPassword(string plainPassword, long salt, string storedHash)
    {
        return VerifyPassword(plainPassword, salt.ToString(), storedHash);
    }


    /// <summary>
    /// 验证密码是否正确。
    /// 用于在GUI界面直接校验，而在通讯时，可用短期散列值和GetSecurityHash获取校验值进行校验。
    /// </summary>
    /// <param name="plainPassword">使用者输入的明文密码。</param>
    /// <param name="salt">在数据库中储存的随机值。</param>
    /// <param name="storedHash">在数据库中储存的秘钥散列值。</param>
    /// <returns></returns>
    public bool VerifyPassword(string plainPassword, string salt, string storedHash)
    {
        // Plain string equality is ordinal and case-sensitive, so the stored hash must be in
        // exactly the text form the scheme produces.
        return GetStoreHash(plainPassword, salt) == storedHash;
    }

    /// <summary>
    /// 验证密码是否正确。
    /// </summary>
    /// <param name="storedHash"></param>
    /// <param name="oneTimeSalt"></param>
    /// <param name="transferHash"></param>
    /// <returns></returns>
    public bool VerifyTransferPassword(string storedHash, string oneTimeSalt, string transferHash)
    {
        // The same stored hash, one-time salt and mode must be used on both sides, or the
        // recomputed value will not match.
        return GetTransferHash(storedHash, oneTimeSalt) == transferHash;
    }
}

/// <summary>
/// Hashes the prefixed password and the prefixed salt separately with SHA-256, then hashes a long
/// repeated concatenation of the two.
/// </summary>
internal class XPassword2021 : XPasswordHashBase
{
    private const int ITERATION_COUNT = 2021;
    private const string XFOUNDATION_HASH_PREFIX = "<HASH_PREFIX>";

    internal override string GetStoreHash(string plainText, string salt)
    {
        // Both inputs get the same fixed prefix, so the result differs from a plain SHA-256 of the
        // password or salt.
        string textHash = XHasher.GetSha2String(XFOUNDATION_HASH_PREFIX + plainText, EnumDefine.EHashSize.S256);
        string saltHash = XHasher.GetSha2String(XFOUNDATION_HASH_PREFIX + salt, EnumDefine.EHashSize.S256);
        var tempText = new StringBuilder();
        // Appends textHash+saltHash 2021 times, so the buffer grows on every pass and the final
        // hash runs over all of it.
        for (int i = 0; i < ITERATION_COUNT; i++)
        {
            tempText.Append(textHash + saltHash);
            // Over i = 0..2020 this is true only at i = 0 and i = 1976, so exactly two hashes of
            // the buffer so far are spliced in. Changing ITERATION_COUNT or 1976 changes every
            // stored hash.
            if (i % 1976 == 0)
            {
                tempText.Append(XHasher.GetSha2String(tempText.ToString(), EnumDefine.EHashSize.S256));
            }
        }

        return XHasher.GetSha2String(tempText.ToString(), EnumDefine.EHashSize.S256);
    }

    internal override string GetTransferHash(string storeHash, string oneTimeSalt)
    {
        // Unlike GetStoreHash, there is no prefix and no intermediate hash: only 2021 repeats of
        // the two SHA-256 strings, hashed once.
        string textHash = XHasher.GetSha2String(storeHash, EnumDefine.EHashSize.S256);
        string saltHash = XHasher.GetSha2String(oneTimeSalt, EnumDefine.EHashSize.S256);
        var tempText = new StringBuilder();
        for (int i = 0; i < ITERATION_COUNT; i++)
        {
            tempText.Append(textHash + saltHash);
        }

        return XHasher.GetSha2String(tempText.ToString(), EnumDefine.EHashSize.S256);
    }
}

internal class XPassword2025 : XPasswordHashBase
{
    internal override string GetStoreHash(string plainText, string salt)
    {
        throw new NotSupportedException();
    }

    internal override string GetTransferHash(string storeHash, string oneTimeSalt)
    {
        throw new NotSupportedException();
    }
}

/// <summary>
/// Contract for a scheme: a long-term store hash from plain text and salt, and a per-exchange
/// transfer hash from a store hash and a one-time salt.
/// </summary>
internal abstract class XPasswordHashBase
{
    internal abstract string GetStoreHash(string plainText, string salt);
    internal abstract string GetTransferHash(string storeHash, string oneTimeSalt);
}

/// <summary>
/// MD5广播演算密码类。
/// </summary>
internal class XPasswordMd5 : XPasswordHashBase
{
    internal override string GetStoreHash(string plainText, string salt)
    {
        return XHasher.GetMd5String(plainText);
    }

    internal override string GetTransferHash(string storeHash, string oneTimeSalt)
    {
        // The one-time salt wraps the stored hash on both sides, e.g. salt "s" and hash "h"
        // produce the MD5 of "shs".
        return XHasher.GetMd5String(oneTimeSalt + storeHash + oneTimeSalt);
    }
}

internal class XPasswordSha1 : XPasswordHashBase
{
    internal override string GetStoreHash(string plainText, string salt)
    {
        return XHasher.GetSha1String(plainText);
    }

    internal override string GetTransferHash(string storeHash, string oneTimeSalt)
    {
        // Same wrapping as the MD5 scheme, with SHA-1 in its place.
        return XHasher.GetSha1String(oneTimeSalt + storeHash + oneTimeSalt);
    }
}
