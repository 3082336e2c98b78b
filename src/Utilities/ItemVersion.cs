using System.Globalization;

namespace fenritor.Models.Utilities;

/// <summary>
/// An item's version: its last modification, in Unix microseconds. A number, not a time, so
/// that a client compares versions without parsing dates.
/// </summary>
public static class ItemVersion
{
    /// <summary>The version of an item last written at <paramref name="updatedAt"/>, or created at <paramref name="createdAt"/> if never updated.</summary>
    public static string Of(DateTime createdAt, DateTime? updatedAt) =>
        Microseconds(updatedAt ?? createdAt).ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// The time a version says, in Utc, at the precision of an item's stored time.
    /// </summary>
    public static bool TryParse(string? version, out DateTime time)
    {
        time = default;
        // Surrounding quotes are stripped, so an ETag-style "\"123\"" reads as 123.
        var text = version?.Trim().Trim('"');
        // NumberStyles.None rejects signs and spaces, so a negative or pre-Unix version never
        // parses. The bound keeps micros * 10 added to the epoch within DateTime's range.
        if (string.IsNullOrEmpty(text) || !long.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out var micros)
            || micros > (DateTime.MaxValue.Ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerMicrosecond)
            return false;
        // One microsecond is 10 ticks: 1500000 gives the epoch plus 1.5 seconds.
        time = new DateTime(DateTime.UnixEpoch.Ticks + micros * TimeSpan.TicksPerMicrosecond, DateTimeKind.Utc);
        return true;
    }

    /// <summary>The time as it's stored, in the same Utc the version was taken from.</summary>
    public static DateTime Truncate(DateTime time)
    {
        // Unspecified times are taken as already Utc; only Local ones are converted.
        var utc = time.Kind == DateTimeKind.Local ? time.ToUniversalTime() : time;
        // Dropping the last tick digit keeps microseconds, so a stored time and a parsed version
        // compare equal. 638000000000000007 ticks becomes 638000000000000000.
        return new DateTime(utc.Ticks - utc.Ticks % TimeSpan.TicksPerMicrosecond, DateTimeKind.Utc);
    }

    private static long Microseconds(DateTime time) => (Truncate(time).Ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerMicrosecond;
}
