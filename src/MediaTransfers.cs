using System.Text.Json.Serialization;

namespace fenritor.Models;

/// <summary>Declares a direct multipart upload. <see cref="Sha256"/> covers the assembled file.</summary>
public sealed record UploadSessionRequest
{
    /// <summary>
    /// Size and Sha256 describe the whole file once all its parts are joined, not any one part.
    /// </summary>
    [JsonPropertyName("size")] public required long Size { get; init; }
    [JsonPropertyName("sha256")] public required string Sha256 { get; init; }
    /// <summary>
    /// Both quota fields are optional and may each be left out on their own.
    /// </summary>
    [JsonPropertyName("quotaScope")] public string? QuotaScope { get; init; }
    [JsonPropertyName("quotaLimitBytes")] public long? QuotaLimitBytes { get; init; }
}

public sealed record UploadSession
{
    /// <summary>
    /// Uid and Version identify the item the completion call refers to later.
    /// </summary>
    [JsonPropertyName("uid")] public required Guid Uid { get; init; }
    [JsonPropertyName("version")] public required int Version { get; init; }
    /// <summary>
    /// This token is sent back in UploadCompleteRequest to close the session.
    /// </summary>
    [JsonPropertyName("session")] public required string Session { get; init; }
    [JsonPropertyName("transfer")] public required TransferOrder Transfer { get; init; }
}

/// <summary>How the parts of the direct upload are sent.</summary>
public sealed record TransferOrder;

/// <summary>Submitted with the UID and version returned by the upload response.</summary>
public sealed record UploadCompleteRequest
{
    [JsonPropertyName("session")] public required string Session { get; init; }
}
