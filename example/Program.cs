/*
 * Demonstrates the model utilities in sequence: it parses command-line label pairs into a filter,
 * makes a new uid, round-trips an item version from the current time, prints the API type of each
 * upload-request property, and writes an upload session as JSON.
 */
using System.Text.Json;
using fenritor.Models;
using fenritor.Models.Utilities;

// Label pairs from the command line become a label filter, as a list endpoint's ?label=key=value would.
try
{
    var filter = CollectionLabels.Parse(args);
    Console.WriteLine($"filter: {string.Join(", ", filter.Select(label => $"{label.Key}={label.Value}"))}");
}
catch (ArgumentException error)
{
    // A bad pair is reported with the validation error code, not thrown, so the later steps still
    // run.
    Console.WriteLine($"{ApiErrorCodes.ValidationError}: {error.Message}");
}

var uid = IdGenerator.New();
Console.WriteLine($"new uid: {uid}");

// A null second time makes the version come from the first time alone.
var version = ItemVersion.Of(DateTime.UtcNow, null);
ItemVersion.TryParse(version, out var time);
Console.WriteLine($"item version: {version}, reads back as {time:O}");

foreach (var property in typeof(UploadSessionRequest).GetProperties())
    Console.WriteLine($"{property.Name}: {TypeMapper.MapPropertyTypeToApiType(property.PropertyType)}");

var session = new UploadSession { Uid = uid, Version = 1, Session = "session-token", Transfer = new TransferOrder() };
Console.WriteLine(JsonSerializer.Serialize(session));
