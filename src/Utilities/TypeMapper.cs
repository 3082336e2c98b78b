/*
 * Turns a CLR property type into one of the API's type names through a fixed lookup table, after
 * unwrapping Nullable<T> and before checking generic collections and arrays; any type none of
 * these steps recognises is reported as STRING.
 */
namespace fenritor.Models.Utilities;

/// <summary>Maps CLR property types to the API's type names (STRING, INTEGER, …).</summary>
public static class TypeMapper
{
    private static readonly Dictionary<Type, string> TypeMappings = new()
    {
        { typeof(string), "STRING" },
        { typeof(char), "STRING" },
        { typeof(int), "INTEGER" },
        { typeof(long), "INTEGER" },
        { typeof(short), "INTEGER" },
        { typeof(sbyte), "INTEGER" },
        { typeof(uint), "INTEGER" },
        { typeof(ulong), "INTEGER" },
        { typeof(ushort), "INTEGER" },
        { typeof(byte), "INTEGER" },
        { typeof(double), "NUMBER" },
        { typeof(float), "NUMBER" },
        { typeof(decimal), "DECIMAL" },
        { typeof(bool), "BOOLEAN" },
        { typeof(DateTime), "DATETIME" },
        { typeof(DateTimeOffset), "DATETIME" },
        { typeof(DateOnly), "DATETIME" },
        { typeof(TimeOnly), "TIME" },
        { typeof(TimeSpan), "TIME" },
        { typeof(Guid), "UUID" },
        { typeof(byte[]), "BYTES" },
    };

    public static string MapPropertyTypeToApiType(Type propertyType)
    {
        // Nullable<T> is unwrapped and mapped by recursion, e.g. int? becomes int and then
        // INTEGER; a nullable reference type such as string? is the same Type as string and needs
        // no unwrapping.
        var underlyingType = Nullable.GetUnderlyingType(propertyType);
        if (underlyingType != null)
            return MapPropertyTypeToApiType(underlyingType);

        if (TypeMappings.TryGetValue(propertyType, out var apiType))
            return apiType;

        if (propertyType.IsGenericType)
        {
            var genericTypeDef = propertyType.GetGenericTypeDefinition();
            // Only the generic definitions named here are JSON, by exact match: Dictionary<,> but
            // not IDictionary<,>, IReadOnlyList<> or other generics, which fall through to STRING.
            if (genericTypeDef == typeof(Dictionary<,>))
                return "JSON";
            if (genericTypeDef == typeof(List<>) ||
                genericTypeDef == typeof(IList<>) ||
                genericTypeDef == typeof(ICollection<>) ||
                genericTypeDef == typeof(IEnumerable<>))
                return "JSON";
        }

        // Arrays are not generic; byte[] was found above as BYTES, any other array is JSON.
        if (propertyType.IsArray)
            return "JSON";

        return "STRING";
    }
}
