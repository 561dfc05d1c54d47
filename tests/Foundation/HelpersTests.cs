/*
 * Pins the exact outputs of the foundation helpers for enums, strings, URIs, times, money, hex,
 * struct bytes, assembly versions, system classes and web addresses. Tests that depend on culture
 * set the current culture and restore it in finally, so later tests on the same thread are not
 * left with it.
 */
using System.Globalization;
using System.Runtime.InteropServices;
using Xunit;
using XFoundationOpen;
using XFoundationOpen.Login;
using XFoundationOpen.LogSystem;

namespace Tests.Foundation;

public class HelpersTests
{
    /// <summary>
    /// Sequential layout fixes the field order, and with default packing the int's 4 bytes and the
    /// short's 2 are padded to 8, the size asserted below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct Pair { public int A; public short B; }

    [Fact]
    public void EnumTextParsingAndFilteredLists()
    {
        Assert.Equal("警告", ELogLevel.Warn.GetText());
        Assert.Equal("NullResult", EApiResult.NullResult.GetText());
        // GetText also takes the member's number as a string, and a null gives the supplied
        // fallback.
        Assert.Equal("错误", XEnum.GetText<ELogLevel>("50"));
        Assert.Equal("none", XEnum.GetText<ELogLevel>(null, "none"));

        Assert.True(XEnum.TryParse<ELogLevel>("warn", out var byName));
        Assert.Equal(ELogLevel.Warn, byName);
        Assert.True(XEnum.TryParse<ELogLevel>("60", out var byValue));
        Assert.Equal(ELogLevel.Fatal, byValue);
        // A failed parse returns false and still sets the out value, here to Debug.
        Assert.False(XEnum.TryParse<ELogLevel>("loud", out var failed));
        Assert.Equal(ELogLevel.Debug, failed);

        // When given members, ToList keeps only those; with none it takes all six.
        var list = XEnum.ToList<ELogLevel>(ELogLevel.Warn, ELogLevel.Error);
        Assert.Equal(["警告", "错误"], list.Select(m => m.Title));
        Assert.Equal(40, list[0].IntValue);
        Assert.Equal(2, XEnum.ToCollection<ELogLevel>(ELogLevel.Trace, ELogLevel.Fatal).Count);
        Assert.Equal(6, XEnum.ToList<ELogLevel>().Count);

        // The "all" entry takes the key "0", which the member Undefined also has.
        var withAll = XEnum.ToStringDictionaryWithAll<EProgramType>(typeof(EProgramType));
        Assert.Equal(("(全部)", "控制台程序"), (withAll["0"], withAll["10"]));
    }

    [Fact]
    public void StringHelpers()
    {
        Assert.Equal("abc", XString.NotNullMaxLen("abcdef", 3));
        Assert.Equal("-", XString.NotNullMaxLen(null!, 3, "-"));
        Assert.True(XString.IsAlphaOrDigit("a1B"));
        Assert.False(XString.IsDigit("12a"));
        Assert.False(XString.LengthInRange("abcd", 1, 3));
        // Mask keeps 3 leading and 4 trailing characters and stars the rest, so 11 characters give
        // 3, then 4 stars, then 4.
        Assert.Equal("138****5678", XString.Mask("13812345678", 3, 4));
        // "\r\n" is one break but "\n\r" is two, which gives the empty line between b and c.
        Assert.Equal(["a", "b", "", "c"], XString.ToLines("a\r\nb\n\rc"));
        // Slashes at the joins are trimmed and empty parts are dropped.
        Assert.Equal("api/v1", XString.CombineWebPath("/api/", "", "v1/"));
        // A part's leading "?" is dropped and empty parts are skipped; the first part is joined
        // with "?" and the rest with "&".
        Assert.Equal("a?x=1&y=2", XString.AppendQueryString("a", "?x=1", "", "y=2"));
        var random = XString.GenerateRandomString(40, digit: true, upperLetter: false, lowerLetter: false);
        Assert.True(random.Length == 40 && XString.IsDigit(random));
        Assert.Throws<ArgumentOutOfRangeException>(() => XString.GenerateRandomString(0));
        Assert.Throws<ArgumentException>(() => XString.GenerateRandomString(8, digit: false, upperLetter: false, lowerLetter: false));
    }

    [Fact]
    public void CombineUriKeepsPathAndQuery()
    {
        // A part after a base ending in a slash is added to the path, a rooted part replaces the
        // path, and an empty part keeps the base's path and query, to which the extra query is
        // added with "&".
        Assert.Equal("http://a.example/b/c?y=2", XString.CombineUriToString("http://a.example/b/", "c", "y=2"));
        Assert.Equal("http://a.example/d?y=2", XString.CombineUriToString("http://a.example/b/c", "/d", "?y=2"));
        Assert.Equal("http://a.example/b/c?x=1&y=2", XString.CombineUriToString("http://a.example/b/c?x=1", "", "y=2"));
    }

    [Fact]
    public void TimeHelpers()
    {
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            // These two pin the boundary below which a time counts as empty.
            Assert.True(XTime.IsNull(new DateTime(1799, 12, 31)));
            Assert.False(XTime.IsNull(new DateTime(1800, 1, 1)));
            Assert.Equal(XTime.DbNullDateTime, XTime.EnsureValidDbTime(null));
            // Times beyond the allowed range are clamped to the maximum, and null becomes
            // DbNullDateTime.
            Assert.Equal(XTime.MaxDateTime, XTime.EnsureValidDbTime(new DateTime(9000, 1, 1)));
            Assert.Equal(XTime.MaxDate, XTime.EnsureValidDbDate(new DateTime(9000, 1, 1)));
            // A month added to the last day of a 31-day month clamps to the shorter month's last
            // day, here a leap-year February.
            Assert.Equal(new DateTime(2020, 2, 29), XTime.MonthOffset(new DateTime(2020, 1, 31), 1));
            Assert.Equal(new DateTime(2019, 10, 1), XTime.MonthOffset(new DateTime(2020, 1, 1), -3));
            var time = new DateTime(2020, 1, 31, 14, 7, 9);
            // The time value is the digits yyyyMMddHHmmss read as one long.
            Assert.Equal(20200131140709L, XTime.GetTimeValue(time));
            // Beijing time is the input plus eight hours, so the input is taken as UTC.
            Assert.Equal(new DateTime(2020, 1, 31, 22, 7, 9), XTime.ToBeijingTime(time));
            Assert.Equal("2020-01-31 14:07:09", XTime.FormatTime(time));
            Assert.Equal("", XTime.FormatDate(XTime.DbNullDateTime));
            Assert.Equal(time, XTime.Parse("2020-01-31 14:07:09"));
            Assert.Equal(XTime.DbNullDateTime, XTime.Parse("not a time"));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void MoneyFormatFollowsCulture()
    {
        var culture = CultureInfo.CurrentCulture;
        try
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal("1,234.50", 1234.5m.FormatMoney());
            // There are always two decimals, with the third rounded, so .567 becomes .57; the
            // group and decimal signs follow the culture, as the de-DE case shows.
            Assert.Equal("1,234.57", 1234.567.FormatMoney());
            Assert.Equal("0.00", 0f.FormatMoney());
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            Assert.Equal("1.234,50", 1234.5m.FormatMoney());
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void HexAndStructBytes()
    {
        Assert.Equal("0AFF", XHex.Encode([0x0A, 0xFF]));
        // Lower case decodes, while an odd length throws ArgumentException and a non-hex pair
        // throws FormatException.
        Assert.Equal(new byte[] { 10, 255 }, XHex.Decode("0aff"));
        Assert.Throws<ArgumentException>(() => XHex.Decode("abc"));
        Assert.Throws<FormatException>(() => XHex.Decode("zz"));

        var bytes = XBytes.ToBytes(new Pair { A = 0x01020304, B = -2 });
        Assert.Equal(8, bytes.Length);
        // ToStruct reads only the first 8 bytes, so the two bytes joined on are ignored, and fewer
        // than 8 bytes throw.
        var back = XBytes.ToStruct<Pair>(XBytes.Join(bytes, [9, 9]));
        Assert.Equal((0x01020304, (short)-2), (back.A, back.B));
        Assert.Throws<ArgumentException>(() => XBytes.ToStruct<Pair>(new byte[4]));
    }

    [Fact]
    public void AssemblyVersion()
    {
        Assert.Equal("1.0.0.0", XAssemblyInfo.GetAssemblyVersion(typeof(XString).Assembly));
        Assert.Equal("1.0.0.0", XAssemblyInfo.GetExecutingAssemblyVersion());
        Assert.Equal("", XAssemblyInfo.GetAssemblyVersion(null));
    }

    [Fact]
    public void PlatformClassification()
    {
        Assert.True(XGeneral.IsPlatformServiceSystem(EHWaresSystem.MessageApp));
        Assert.True(XGeneral.IsPlatformServiceSystem(EHWaresSystem.BusinessApplication));
        Assert.False(XGeneral.IsPlatformServiceSystem(EHWaresSystem.Game));
        Assert.True(XGeneral.IsBelvoTorProduct(EHWaresSystem.VarietySign));
        Assert.False(XGeneral.IsBelvoTorProduct(EHWaresSystem.ZhuluCChess));
        Assert.True(XGeneral.IsExternalProjectOrProduct(EHWaresSystem.BusinessApplication));
        Assert.False(XGeneral.IsExternalProjectOrProduct(EHWaresSystem.ClientApp));
    }

    [Fact]
    public void SsoLoginAddress()
    {
        // The return page is URL-encoded whole, slashes, "?" and "&" included, before it is
        // appended.
        Assert.Equal("http://platform.example/Account/Login?fromsystem=ZhuluCChess",
            SsoHelper.ToPlatform(EHWaresSystem.ZhuluCChess));
        Assert.Equal("http://platform.example/Account/Login?fromsystem=Game&returnpage=%2Fa%3Fb%3D1%26c%3D2",
            SsoHelper.ToPlatform(EHWaresSystem.Game, "/a?b=1&c=2"));
    }

    [Fact]
    public void HomepageAndFeedbackAddresses()
    {
        Assert.Equal("http://hlog.platform.example/", XWebPages.GetHomepageUrl(EHWaresSystem.BelvoTorLog));
        Assert.Equal("http://go.platform.example/", XWebPages.GetHomepageUrl(EHWaresSystem.ZhuluGoSite));
        Assert.Equal("http://cchess.platform.example/", XWebPages.GetHomepageUrl(EHWaresSystem.ZhuluCChess));
        Assert.Equal("http://cchess.platform.example/", XWebPages.GetHomepageUrl(EHWaresSystem.ZhuluCChessSite));
        Assert.Equal("http://www.platform.example/", XWebPages.GetHomepageUrl(EHWaresSystem.Game));
        Assert.Equal("http://www.platform.example/Feedback", ECommonWebPages.BelvoTorFeedback.GetText());
    }
}
