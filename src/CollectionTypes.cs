namespace fenritor.Models;

/// <summary>A collection's shape: how its items live.</summary>
public static class CollectionTypes
{
    /// <summary>Items are rows in a SQL table, one per item.</summary>
    public const string Stored = "stored";
    /// <summary>Items are values in a distributed cache, one per item with a TTL.</summary>
    public const string Volatile = "volatile";
}
