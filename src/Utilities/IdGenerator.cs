namespace fenritor.Models.Utilities;

/// <summary>Generates new UIDs, always as UUID version 7: its first 48 bits are the Unix time in milliseconds.</summary>
public static class IdGenerator
{
    /// <summary>
    /// Ids taken in later milliseconds sort after earlier ones.
    /// </summary>
    public static Guid New() => Guid.CreateVersion7();
}
