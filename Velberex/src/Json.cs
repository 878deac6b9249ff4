using System.Collections.Concurrent;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace Velberex;

/// <summary>
/// Converts a value of a registered custom type into its JSON text.
/// </summary>
public delegate string JsonSerialize(object data);

/// <summary>
/// Converts the JSON text of a registered custom type back into a value.
/// </summary>
public delegate object JsonDeserialize(string data);

/// <summary>
/// The options the <see cref="Json"/> class serializes with.
/// </summary>
public class JsonParameters
{
    /// <summary>Whether type extensions are written into the JSON. Default: False</summary>
    public bool UseExtensions { get; set; }

    /// <summary>Whether types are written once, globally, rather than per object. Default: False</summary>
    public bool UsingGlobalTypes { get; set; }

    /// <summary>Whether anonymous types may be serialized. Default: True</summary>
    public bool EnableAnonymousTypes { get; set; } = true;

    /// <summary>The number of spaces that pretty printed JSON is indented by. Default: 3</summary>
    public byte FormatterIndentSpaces { get; set; } = 3;

    public JsonParameters MakeCopy() => (JsonParameters)MemberwiseClone();
}

/// <summary>
/// Serializes objects to and from JSON through System.Text.Json: public properties and fields are written, members marked
/// <see cref="IgnoreAttribute"/> are not, non-public setters are used when reading, enums are written by name and registered
/// custom types go through their own conversion delegates.
/// </summary>
public static class Json
{
    private static readonly ConcurrentDictionary<Type, (JsonSerialize Serialize, JsonDeserialize Deserialize)> customTypes = new();
    private static JsonSerializerOptions? options;

    public static JsonParameters Parameters { get; set; } = new();

    /// <summary>
    /// Registers the delegates that convert a type to and from its JSON text.
    /// </summary>
    public static void RegisterCustomType(Type type, JsonSerialize serializer, JsonDeserialize deserializer)
    {
        customTypes[type] = (serializer, deserializer);
        options = null;
    }

    public static string Serialize(object obj, JsonParameters? parameters = null)
        => obj is null ? "null" : JsonSerializer.Serialize(obj, obj.GetType(), Options);

    public static string SerializePrettyPrinted(object obj, JsonParameters? parameters = null)
        => Formatter.PrettyPrint(Serialize(obj, parameters), new string(' ', (parameters ?? Parameters).FormatterIndentSpaces));

    public static T Deserialize<T>(string json, JsonParameters? parameters = null)
        => (T)Deserialize(json, typeof(T));

    public static object Deserialize(string json, Type type)
        => JsonSerializer.Deserialize(json, type, Options)!;

    /// <summary>
    /// Reads the members that the JSON holds into an existing object.
    /// </summary>
    public static object DeserializeFill(object target, string json)
    {
        JsonTypeInfo info = Options.GetTypeInfo(target.GetType());
        using JsonDocument document = JsonDocument.Parse(json);

        foreach (JsonProperty item in document.RootElement.EnumerateObject())
        {
            JsonPropertyInfo? property = info.Properties.FirstOrDefault(p => string.Equals(p.Name, item.Name, StringComparison.OrdinalIgnoreCase));
            property?.Set?.Invoke(target, item.Value.Deserialize(property.PropertyType, Options));
        }

        return target;
    }

    /// <summary>
    /// Parses JSON into plain values: objects become <see cref="IDictionary{TKey, TValue}"/>, arrays <see cref="List{T}"/>,
    /// whole numbers <see cref="long"/> and other numbers <see cref="double"/>.
    /// </summary>
    public static object Parse(string json)
    {
        using JsonDocument document = JsonDocument.Parse(json);
        return ToValue(document.RootElement)!;
    }

    public static async Task<(bool is_success, string message)> SerializeToFileAsync(object obj, string file, bool pretty)
    {
        try
        {
            string json = pretty ? SerializePrettyPrinted(obj) : Serialize(obj);
            await Task.Run(() => System.IO.File.WriteAllText(file, json));
            return (true, "");
        }
        catch (Exception ex)
        {
            return (false, ex.Message);
        }
    }

    private static object? ToValue(JsonElement element) => element.ValueKind switch
    {
        JsonValueKind.Object => element.EnumerateObject().ToDictionary(p => p.Name, p => ToValue(p.Value)),
        JsonValueKind.Array => element.EnumerateArray().Select(ToValue).ToList(),
        JsonValueKind.String => element.GetString(),
        JsonValueKind.Number => element.TryGetInt64(out long number) ? number : element.GetDouble(),
        JsonValueKind.True => true,
        JsonValueKind.False => false,
        _ => null
    };

    private static JsonSerializerOptions Options => options ??= CreateOptions();

    private static JsonSerializerOptions CreateOptions()
    {
        JsonSerializerOptions result = new()
        {
            IncludeFields = true,
            PropertyNameCaseInsensitive = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { ApplyMembers } }
        };
        result.Converters.Add(new CustomTypeConverterFactory());
        result.Converters.Add(new System.Text.Json.Serialization.JsonStringEnumConverter());
        return result;
    }

    internal static void ApplyMembers(JsonTypeInfo info)
    {
        if (info.Kind != JsonTypeInfoKind.Object) return;

        foreach (JsonPropertyInfo property in info.Properties.ToList())
        {
            if (property.AttributeProvider is MemberInfo member && Attribute.IsDefined(member, typeof(IgnoreAttribute), true)) // overrides included
                info.Properties.Remove(property);
            else if (property.Set == null && property.AttributeProvider is PropertyInfo { CanWrite: true } reflected)
                property.Set = (target, value) => reflected.SetValue(target, value);
        }
    }

    private class CustomTypeConverterFactory : System.Text.Json.Serialization.JsonConverterFactory
    {
        public override bool CanConvert(Type typeToConvert) => customTypes.ContainsKey(typeToConvert);

        public override System.Text.Json.Serialization.JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
            => (System.Text.Json.Serialization.JsonConverter)Activator.CreateInstance(typeof(CustomTypeConverter<>).MakeGenericType(typeToConvert))!;
    }

    private class CustomTypeConverter<T> : System.Text.Json.Serialization.JsonConverter<T>
    {
        public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            => (T)customTypes[typeof(T)].Deserialize(reader.GetString()!);

        public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
            => writer.WriteStringValue(customTypes[typeof(T)].Serialize(value!));
    }
}
