/*
 * Tests XModel copying and defaulting, and the XJson round trip through XJsContext.
 */
using Xunit;
using XFoundationOpen;
using XFoundationOpen.LogSystem;
using XFoundationOpen.Models;

namespace Tests.Foundation;

public class ModelTests
{
    /// <summary>
    /// Source and Target differ in name case and types, and When has no source, so four properties
    /// are copied.
    /// </summary>
    public class Source
    {
        public string? Name { get; set; }
        public ELogLevel Level { get; set; }
        public int Count { get; set; }
        public int Rank { get; set; }
    }

    public class Target
    {
        public string? NAME { get; set; }
        public string? Level { get; set; }
        public long Count { get; set; }
        public int? Rank { get; set; }
        public DateTime When { get; set; }
    }

    [Fact]
    public void CopyMatchesNamesAndConvertsTypes()
    {
        var target = new Target();
        Assert.Equal(4, XModel.Copy(new Source { Name = "a", Level = ELogLevel.Warn, Count = 5, Rank = 2 }, target));
        // Names match regardless of case, the enum becomes its name, and int widens to long and to
        // int?.
        Assert.Equal(("a", "Warn", 5L, 2), (target.NAME, target.Level, target.Count, target.Rank));
        // A null source gives null from Copy but a new object from CopyNotNull.
        Assert.Null(XModel.Copy<Target>(null!));
        Assert.NotNull(XModel.CopyNotNull<Target>(null!));
    }

    [Fact]
    public void DefaultsFillStringsAndEmptyDates()
    {
        // Defaulting fills null strings with empty text and unset dates with DbNullDateTime, and
        // leaves alone a date that is already set.
        var model = XModel.CreateDefaultlized<Target>();
        Assert.Equal("", model.NAME);
        Assert.Equal(XTime.DbNullDateTime, model.When);

        var kept = new Target { When = new DateTime(2020, 1, 1) };
        XModel.Defaultlize(kept);
        Assert.Equal(new DateTime(2020, 1, 1), kept.When);
    }

    [Fact]
    public void JsonRoundTripThroughContextAndFile()
    {
        var log = new MHLog { Title = "t", Level = ELogLevel.Error, LogUtcTime = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc), Selectable = false };
        var file = Path.Combine(Path.GetTempPath(), $"xjson-{Guid.NewGuid():N}.json");
        try
        {
            XJson.ToJsonFile(log, XJsContext.Get(), file);
            var back = XJson.ToObjectFromFile<MHLog>(file, XJsContext.Get())!;
            Assert.Equal((log.Title, log.Level, log.LogUtcTime), (back.Title, back.Level, back.LogUtcTime));
            // Selectable was written as false but reads back true, so it does not survive the
            // round trip.
            Assert.True(back.Selectable);
        }
        finally
        {
            File.Delete(file);
        }

        // Property names match regardless of case, and the level is read from its number.
        var lower = XJson.ToObject<MHLog>("{\"title\":\"x\",\"level\":30}", XJsContext.Get())!;
        Assert.Equal(("x", ELogLevel.Information), (lower.Title, lower.Level));
    }
}
