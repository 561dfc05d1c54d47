/*
 * Checks the hashers against fixed digests, the password scheme's store, transfer and verify steps
 * in each mode, and the checks on signed API requests.
 */
using System.Security.Cryptography;
using Xunit;
using XFoundationOpen;
using XFoundationOpen.EnumDefine;
using XFoundationOpen.Models;
using XFoundationOpen.Security;

namespace Tests.Foundation;

public class SecurityTests
{
    [Fact]
    public void HashesMatchKnownVectors()
    {
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", XHasher.GetMd5String("abc"));
        // Null text hashes like the empty string.
        Assert.Equal(XHasher.GetMd5String(""), XHasher.GetMd5String((string)null!));
        Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", XHasher.GetSha1String("abc"u8.ToArray()));
        Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", XHasher.GetSha2String("abc", EHashSize.S256));
        Assert.StartsWith("CB00753F45A35E8B", XHasher.GetSha2String("abc", EHashSize.S384));
        Assert.StartsWith("DDAF35A193617ABA", XHasher.GetSha2String("abc", EHashSize.Long));
        // The digest of a non-ASCII character depends on the text encoding, so this pins the
        // encoding the hasher uses.
        Assert.Equal("A567BDAA11367F260F0708391F4D10766B5962F565D9E432F17981A3584FE1E2", XHasher.GetSha2String("中", EHashSize.S256));
        Assert.Throws<ArgumentOutOfRangeException>(() => XHasher.GetSha2("abc", (EHashSize)128));
        // SHA-3 is checked only where the platform supports it.
        if (SHA3_256.IsSupported)
        {
            Assert.Equal("3A985DA74FE225B2045C172D6BD390BD855F086E3E9D525B46BFE24511431532", XHasher.GetSha3String("abc", EHashSize.S256));
        }
    }

    [Theory]
    [InlineData(EPasswordMode.Md5)]
    [InlineData(EPasswordMode.Sha1)]
    [InlineData(EPasswordMode.XFoundation2021)]
    public void PasswordStoreTransferVerify(EPasswordMode mode)
    {
        var password = new XPassword(mode);
        // The transfer hash is made from the store hash and a per-login nonce, so a server holding
        // only the store hash can verify a login.
        var store = password.GetStoreHash("secret", 42L);
        var transfer = password.GetTransferHash(store, "nonce");
        Assert.True(password.VerifyPassword("secret", 42L, store));
        Assert.False(password.VerifyPassword("Secret", 42L, store));
        Assert.True(password.VerifyTransferPassword(store, "nonce", transfer));
        Assert.False(password.VerifyTransferPassword(store, "other", transfer));
        Assert.False(password.VerifyTransferPassword(password.GetStoreHash("wrong", 42L), "nonce", transfer));
    }

    [Fact]
    public void PasswordModesDiffer()
    {
        // Md5 mode stores the password's plain MD5 and ignores the salt, while XFoundation2021
        // mixes the salt in.
        Assert.Equal(XHasher.GetMd5String("secret"), new XPassword(EPasswordMode.Md5).GetStoreHash("secret", 1));
        var modern = new XPassword(EPasswordMode.XFoundation2021);
        Assert.NotEqual(modern.GetStoreHash("secret", 1), modern.GetStoreHash("secret", 2));
        // XFoundation2025 fails only when hashing, while the default mode value already fails in
        // the constructor.
        Assert.Throws<NotSupportedException>(() => new XPassword(EPasswordMode.XFoundation2025).GetStoreHash("secret", 1));
        Assert.Throws<ArgumentOutOfRangeException>(() => new XPassword(default));
    }

    [Fact]
    public void SignedApiRequestChecksAndTamperedFails()
    {
        var now = DateTime.Now.ToString("yyyyMMddHHmmssffff");
        var request = new MApiRequest("token", now, ["a", 1]);
        // Check takes an age limit (null for none), the token, and whether to throw instead of
        // returning false; a limit of 60000 passes a fresh request but fails one an hour old.
        Assert.True(request.Check(null, "token", false));
        Assert.True(request.Check(60000, "token", true));
        Assert.False(request.Check(null, "other", false));
        Assert.Throws<Exception>(() => request.Check(null, "other", true));

        // Changing the values after signing fails the check, so the values are covered by the
        // signature.
        request.Values = ["a", 2];
        Assert.False(request.Check(null, "token", false));

        var old = new MApiRequest("token", DateTime.Now.AddHours(-1).ToString("yyyyMMddHHmmssffff"), []);
        Assert.True(old.Check(null, "token", false));
        Assert.False(old.Check(60000, "token", false));
    }
}
