/*
 * Pins the label rules through the public helpers. Validate checks keys (an optional lowercase
 * prefix, a slash, then a name) before values, and enforces length and count limits. Parse builds
 * a filter from key=value pairs and applies the same rules. Same compares two label sets with null
 * counting as empty.
 */
using fenritor.Models.Utilities;

namespace fenritor.Models.Tests;

public class CollectionLabelsTests
{
    [Fact]
    public void Validate_accepts_plain_and_prefixed_keys_and_null()
    {
        CollectionLabels.Validate(null);
        CollectionLabels.Validate(new Dictionary<string, string> { ["team"] = "core", ["example.com/tier"] = "web" });
    }

    /// <summary>
    /// The last two rows pass both a bad key and a value that is too long, and expect the key to be
    /// blamed, which shows the key is checked first.
    /// </summary>
    [Theory]
    [InlineData("", 1, "key")]
    [InlineData("/name", 1, "key")]
    [InlineData("Example.com/name", 1, "key")]
    [InlineData("a/b/c", 1, "key")]
    [InlineData("-name", 1, "key")]
    [InlineData("name", 1025, "value")]
    [InlineData("bad!", 1025, "key")]
    public void Validate_refuses_bad_keys_before_bad_values(string key, int valueLength, string blamed)
    {
        var error = Assert.Throws<ArgumentException>(() =>
            CollectionLabels.Validate(new Dictionary<string, string> { [key] = new string('v', valueLength) }));
        Assert.Contains(blamed == "key" ? "key of a label" : "value of the label", error.Message);
    }

    [Fact]
    public void Validate_holds_the_length_and_count_limits()
    {
        // This passes at the upper limits: a 253-character prefix, a 63-character name and a
        // 1024-character value. A 64-character name or a 254-character prefix fails.
        CollectionLabels.Validate(new Dictionary<string, string>
        {
            [new string('p', 253) + "/" + new string('n', 63)] = new string('v', 1024),
        });
        Assert.Throws<ArgumentException>(() =>
            CollectionLabels.Validate(new Dictionary<string, string> { [new string('n', 64)] = "v" }));
        Assert.Throws<ArgumentException>(() =>
            CollectionLabels.Validate(new Dictionary<string, string> { [new string('p', 254) + "/n"] = "v" }));
        // Thirty-two labels are accepted, and adding a thirty-third makes Validate throw.
        var labels = Enumerable.Range(0, 32).ToDictionary(i => $"k{i}", i => "v");
        CollectionLabels.Validate(labels);
        labels["k32"] = "v";
        Assert.Throws<ArgumentException>(() => CollectionLabels.Validate(labels));
    }

    [Fact]
    public void Parse_turns_pairs_into_a_filter()
    {
        // Each pair splits at its first '=', so "a=b=c" gives the value "b=c", and "A=" gives an
        // empty value. An uppercase name is accepted here, while an uppercase prefix such as
        // "Example.com" is refused.
        var filter = CollectionLabels.Parse(["team=core", "example.com/tier=web", "a=b=c", "A="]);
        Assert.Equal(new Dictionary<string, string>
        {
            ["team"] = "core", ["example.com/tier"] = "web", ["a"] = "b=c", ["A"] = "",
        }, filter);
    }

    /// <summary>
    /// The refused inputs are: a pair with no separator, an empty key, a key given twice, and a
    /// prefix with an uppercase letter.
    /// </summary>
    [Theory]
    [InlineData("no-separator")]
    [InlineData("=x")]
    [InlineData("team=core", "team=web")]
    [InlineData("Bad/x=1")]
    public void Parse_refuses_a_bad_filter(params string[] pairs) =>
        Assert.Throws<ArgumentException>(() => CollectionLabels.Parse(pairs));

    /// <summary>
    /// Null and an empty set compare as the same, and key order does not matter. Null against a
    /// non-empty set is different.
    /// </summary>
    [Theory]
    [InlineData(null, "", true)]
    [InlineData("a=1,b=2", "b=2,a=1", true)]
    [InlineData("a=1", "a=2", false)]
    [InlineData("a=1", "b=1", false)]
    [InlineData("a=1", null, false)]
    public void Same_compares_label_sets(string? left, string? right, bool same) =>
        Assert.Equal(same, CollectionLabels.Same(Labels(left), Labels(right)));

    /// <summary>
    /// The text is split on commas with empty entries dropped, so "" becomes an empty array and
    /// parses to an empty filter.
    /// </summary>
    private static Dictionary<string, string>? Labels(string? text) =>
        text is null ? null : CollectionLabels.Parse(text.Split(',', StringSplitOptions.RemoveEmptyEntries));
}
