/*
 * Fixes the API type names for CLR types: a nullable Guid unwraps to UUID, byte arrays map to
 * BYTES, other arrays, dictionaries and lists map to JSON, and a HashSet or FileType falls back to
 * STRING.
 */
using fenritor.Models.Utilities;

namespace fenritor.Models.Tests;

public class TypeMapperTests
{
    [Theory]
    [InlineData(typeof(long), "INTEGER")]
    [InlineData(typeof(Guid?), "UUID")]
    [InlineData(typeof(byte[]), "BYTES")]
    [InlineData(typeof(int[]), "JSON")]
    [InlineData(typeof(Dictionary<string, int>), "JSON")]
    [InlineData(typeof(List<string>), "JSON")]
    [InlineData(typeof(HashSet<int>), "STRING")]
    [InlineData(typeof(FileType), "STRING")]
    public void Maps_clr_types_to_api_type_names(Type type, string apiType) =>
        Assert.Equal(apiType, TypeMapper.MapPropertyTypeToApiType(type));
}
