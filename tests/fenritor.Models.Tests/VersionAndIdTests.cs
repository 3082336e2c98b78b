/*
 * Checks that new uids are version 7 and sort by creation time, and that an item version is a
 * count of microseconds since the Unix epoch. It also checks how the version parses and where its
 * range ends.
 */
using fenritor.Models.Utilities;

namespace fenritor.Models.Tests;

public class VersionAndIdTests
{
    [Fact]
    public void New_uids_are_version_7_and_sort_by_millisecond()
    {
        var first = IdGenerator.New();
        // The pause puts the two ids in different milliseconds. Their order then holds both as
        // Guid comparison and as ordinal string comparison.
        Thread.Sleep(2);
        var second = IdGenerator.New();
        Assert.Equal(7, first.Version);
        Assert.True(first.CompareTo(second) < 0);
        Assert.True(string.CompareOrdinal(first.ToString(), second.ToString()) < 0);
    }

    [Fact]
    public void A_version_reads_back_as_the_truncated_time_of_the_last_write()
    {
        // The 7 extra ticks fall below one microsecond, so the version drops them: the parsed time
        // is updated.Ticks - 7, still in UTC.
        var created = new DateTime(638000000000000007, DateTimeKind.Utc);
        var updated = created.AddDays(1);
        var version = ItemVersion.Of(created, updated);
        Assert.Equal(ItemVersion.Of(updated, null), version);
        Assert.True(ItemVersion.TryParse(version, out var time));
        Assert.Equal(ItemVersion.Truncate(updated), time);
        Assert.Equal(updated.Ticks - 7, time.Ticks);
        Assert.Equal(DateTimeKind.Utc, time.Kind);
    }

    [Fact]
    public void TryParse_reads_a_quoted_version()
    {
        // Spaces and quotes around the number are accepted. 1,500,000 microseconds is 1.5 seconds
        // after the epoch.
        Assert.True(ItemVersion.TryParse(" \"1500000\" ", out var time));
        Assert.Equal(DateTime.UnixEpoch.AddSeconds(1.5), time);
    }

    [Theory]
    [InlineData(null)]
    [InlineData("")]
    [InlineData("\"\"")]
    [InlineData("-1")]
    public void TryParse_refuses_what_is_not_a_version(string? version)
    {
        Assert.False(ItemVersion.TryParse(version, out var time));
        // On failure the out time is left at default.
        Assert.Equal(default, time);
    }

    [Fact]
    public void TryParse_reads_the_last_version_within_range()
    {
        // Ten ticks make one microsecond, so this is the largest count that still fits in a
        // DateTime. One more is refused.
        var last = (DateTime.MaxValue.Ticks - DateTime.UnixEpoch.Ticks) / 10;
        Assert.True(ItemVersion.TryParse(last.ToString(), out _));
        Assert.False(ItemVersion.TryParse((last + 1).ToString(), out _));
    }
}
