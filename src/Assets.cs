namespace fenritor.Models;

/// <summary>An upload's type: what its bytes are.</summary>
public enum FileType
{
    /// <summary>
    /// Numbers follow the order of declaration; new kinds go before Other only if none are stored
    /// as numbers.
    /// </summary>
    Document,
    Image,
    Video,
    Text,
    Spreadsheet,
    Archive,
    Audio,
    Other
}

/// <summary>How an image transform fits its area into the requested size.</summary>
public enum AssetTransformFit
{
    /// <summary>The whole image, inside the box.</summary>
    Contain,
    /// <summary>Filling the box, cropping what doesn't fit.</summary>
    Cover,
    /// <summary>Exactly the box, distorting what it must.</summary>
    Stretch,
}

/// <summary>
/// An image format an image transform writes: a transform's output, and the format
/// a request's <c>Accept</c> header prefers.
/// </summary>
public enum AssetImageFormat
{
    /// <summary>
    /// Members carry no explicit values, so reordering them changes the numbers they are stored or
    /// sent as.
    /// </summary>
    Webp,
    Png,
    Jpg,
    Gif,
}
