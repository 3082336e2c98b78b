using System.Text.RegularExpressions;

namespace fenritor.Models.Utilities;

/// <summary>
/// The rules a collection's labels follow: a key is an optional lower-case DNS prefix, a slash
/// and a name of at most 63 letters, digits, '-', '_' and '.' starting and ending with a letter
/// or digit; a value is a text of at most 1024 characters.
/// </summary>
public static partial class CollectionLabels
{
    /// <summary>At most this many labels on a collection.</summary>
    public const int MaxLabels = 32;
    /// <summary>At most this many letters in a label's name, after the optional prefix.</summary>
    public const int MaxNameLength = 63;
    /// <summary>At most this many letters in a label's prefix.</summary>
    public const int MaxPrefixLength = 253;
    /// <summary>A label's value is a text of at most this many characters.</summary>
    public const int MaxValueLength = 1024;

    [GeneratedRegex(@"^[A-Za-z0-9]([-A-Za-z0-9_.]*[A-Za-z0-9])?$")]
    private static partial Regex Name();

    [GeneratedRegex(@"^[a-z0-9]([-a-z0-9]*[a-z0-9])?(\.[a-z0-9]([-a-z0-9]*[a-z0-9])?)*$")]
    private static partial Regex Prefix();

    /// <summary>Validates a collection's labels; null means no labels.</summary>
    public static void Validate(IReadOnlyDictionary<string, string>? labels)
    {
        // Null stands for a collection with no labels, so nothing is checked.
        if (labels is null) return;
        if (labels.Count > MaxLabels)
            throw new ArgumentException($"A collection can have at most {MaxLabels} labels, got {labels.Count}.");
        foreach (var (key, value) in labels)
        {
            // A key with no slash has no prefix; a key with a slash splits at the first one, so
            // "a/b/c" gives prefix "a" and name "b/c", which the name rule then rejects.
            var slash = key.IndexOf('/');
            var prefix = slash < 0 ? null : key[..slash];
            var name = key[(slash + 1)..];
            // A leading slash leaves an empty prefix, which fails here rather than counting as no
            // prefix.
            if (name.Length is 0 or > MaxNameLength || !Name().IsMatch(name)
                || prefix is not null && (prefix.Length is 0 or > MaxPrefixLength || !Prefix().IsMatch(prefix)))
                throw new ArgumentException(
                    $"'{key}' can't be the key of a label: a name of at most {MaxNameLength} letters, digits, '-', '_' and '.', " +
                    "starting and ending with a letter or digit, optionally after a lower-case DNS name and a slash (example.com/name).");
            // The key's message comes first, so a key and a value that are both bad report only
            // the key.
            if (value is null || value.Length > MaxValueLength)
                throw new ArgumentException($"The value of the label '{key}' must be a text of at most {MaxValueLength} characters.");
        }
    }

    /// <summary>A label filter is labels too: a list endpoint's ?label=key=value&amp;… becomes one.</summary>
    public static Dictionary<string, string> Parse(IEnumerable<string> pairs)
    {
        var labels = new Dictionary<string, string>(StringComparer.Ordinal);
        foreach (var pair in pairs)
        {
            var separator = pair.IndexOf('=');
            // Zero means an empty key, as in "=x", and is rejected like a pair with no '='. Only
            // the first '=' splits, so "a=b=c" has the value "b=c".
            if (separator <= 0)
                throw new ArgumentException($"'{pair}' is not a label: expected key=value.");
            // Keys compare ordinally, so "A" and "a" are two different labels, not one given
            // twice.
            if (!labels.TryAdd(pair[..separator], pair[(separator + 1)..]))
                throw new ArgumentException($"The label '{pair[..separator]}' is given twice.");
        }
        // The parsed filter has to follow the same rules as stored labels, so a bad filter fails
        // before it reaches a query.
        Validate(labels);
        return labels;
    }

    /// <summary>Whether two label sets hold the same labels; null counts as no labels.</summary>
    public static bool Same(IReadOnlyDictionary<string, string>? left, IReadOnlyDictionary<string, string>? right)
    {
        // Null and an empty set both count as zero labels, so they come out the same.
        if ((left?.Count ?? 0) != (right?.Count ?? 0))
            return false;
        // With equal counts, left being null means right has no labels either. Otherwise every
        // left label must be in right with the same value, and equal counts rule out extra keys.
        return left is null
            || left.All(label => right!.TryGetValue(label.Key, out var value) && value == label.Value);
    }
}
