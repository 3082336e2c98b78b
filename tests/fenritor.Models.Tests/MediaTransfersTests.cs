/*
 * Checks that the upload records read and write JSON with camelCase API names, round-trip
 * unchanged, and make deserialization throw when a required member is missing.
 */
using System.Text.Json;

namespace fenritor.Models.Tests;

public class MediaTransfersTests
{
    [Fact]
    public void Upload_session_records_use_the_api_property_names()
    {
        // QuotaLimitBytes is absent from the JSON and stays null, so it is optional.
        var request = JsonSerializer.Deserialize<UploadSessionRequest>("""{"size":10,"sha256":"ab","quotaScope":"team"}""")!;
        Assert.Equal(new UploadSessionRequest { Size = 10, Sha256 = "ab", QuotaScope = "team" }, request);
        Assert.Null(request.QuotaLimitBytes);

        var session = new UploadSession { Uid = Guid.NewGuid(), Version = 3, Session = "s", Transfer = new TransferOrder() };
        var json = JsonSerializer.Serialize(session);
        // An unset TransferOrder writes as an empty object. The members come out in the order uid,
        // version, session, transfer.
        Assert.Equal($$$"""{"uid":"{{{session.Uid}}}","version":3,"session":"s","transfer":{}}""", json);
        Assert.Equal(session, JsonSerializer.Deserialize<UploadSession>(json));

        Assert.Equal("s", JsonSerializer.Deserialize<UploadCompleteRequest>("""{"session":"s"}""")!.Session);
    }

    /// <summary>
    /// The session row lacks only "transfer", so transfer is required. The other rows show that a
    /// size alone, or an empty object, is not enough.
    /// </summary>
    [Theory]
    [InlineData(typeof(UploadSessionRequest), """{"size":10}""")]
    [InlineData(typeof(UploadSession), """{"uid":"01a26f85-9fbc-788b-b41c-e4d33aac70e6","version":1,"session":"s"}""")]
    [InlineData(typeof(UploadCompleteRequest), "{}")]
    public void A_missing_required_field_is_refused(Type type, string json) =>
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize(json, type));
}
