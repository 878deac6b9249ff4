using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
namespace Velberex;
/// <summary>A base class that implements compatibility with the <see cref="Json"/> class and conversion of the given module into JSON.</summary>
[JsonPolymorphic]
[JsonDerivedType(typeof(Settings), "VelberexSettings")]
[JsonDerivedType(typeof(PluginSettings), nameof(PluginSettings))]
[JsonDerivedType(typeof(object), nameof(Object))]
public class SerializableObject
{
    public SerializableObject() { }

    /// <summary>
    /// The file this module, configuration, master, or settings file came from.
    /// </summary>
    [Ignore]
    [JsonIgnore]
    [System.ComponentModel.Browsable(false)]
    public FileRef File { get; set; }

    /// <summary>Whether or not the <see cref="ToJson"/> method should force global type serialization onto the resulting JSON. Default: False </summary>
    [Ignore]
    protected virtual bool ForceGlobalTypeSerialization => false;
    /// <summary>Whether or not the <see cref="ToJson"/> method should disable anonymous types on the resulting <see cref="JsonParameters"/>. Default: False </summary>
    [Ignore]
    protected virtual bool ForceExplicitTypes => false;

    /// <summary>
    /// Converts the values of the current instance into a JSON formatted string, using the given <see cref="JsonParameters"/> if specified. By default, if the <see cref="ForceGlobalTypeSerialization"/> or <see cref="ForceExplicitTypes"/> flags are set, <see cref="GetJsonParameters"/> will be called. Otherwise, the provided <paramref name="parameters"/> will be sent to the <see cref="Json"/> class.
    /// </summary>
    /// <param name="parameters">The JSON parameters to use; if left null, the current <see cref="Json.Parameters"/> will be used.</param>
    public string ToJson(JsonParameters? parameters = null)
    {
        // Either flag replaces any caller-supplied parameters entirely, so a passed-in value is
        // ignored for types that override these flags.
        if (ForceGlobalTypeSerialization || ForceExplicitTypes)
            parameters = GetJsonParameters();

        // A null argument falls back to the Json class's own current defaults rather than a fresh
        // set.
        return parameters == null
            ? Json.SerializePrettyPrinted(this)
            : Json.SerializePrettyPrinted(this, parameters);
    }

    /// <summary>
    /// Converts the values of the current instance into a JSON formatted string, using the provided <see cref="GetJsonParameters"/> parameters if the <see cref="ForceGlobalTypeSerialization"/> or <see cref="ForceExplicitTypes"/> flags are set. Otherwise, this serializes the values normally.
    /// </summary>
    /// <remarks>
    /// This is a non-indented version of <see cref="ToJson(JsonParameters)"/>.
    /// </remarks>
    public string ToOptimizedJson()
    {
        // Unlike ToJson, this path never accepts caller parameters; the flags are the only way to
        // change the output options.
        return ForceGlobalTypeSerialization || ForceExplicitTypes
            ? Json.Serialize(this, GetJsonParameters())
            : Json.Serialize(this);
    }

    /// <summary>
    /// Deserializes the the specified JSON back into an instance of the class, returning null if no data is passed.
    /// </summary>
    /// <typeparam name="T">A similar <see cref="SerializableObject"/> derivative to deserialize into.</typeparam>
    public static T? FromJson<T>(string json) where T : SerializableObject
        => Json.Deserialize<T>(json);

    /// <summary>
    /// Obtains a copy of the current default <see cref="JsonParameters"/> with the provided settings for the class set.
    /// </summary>
    private JsonParameters GetJsonParameters()
    {
        // Works on a copy so that turning off anonymous types or turning on global types for this
        // object never changes the shared Json.Parameters.
        JsonParameters parameters = Json.Parameters.MakeCopy();

        if (ForceExplicitTypes)
            parameters.EnableAnonymousTypes = false;

        if (ForceGlobalTypeSerialization)
            parameters.UsingGlobalTypes = true;

        return parameters;
    }

    /// <summary>
    /// Serializes the current object into the directed path. If the object has a file associated with it, alternatively use <see cref="Save()"/> to overwrite that file.
    /// </summary>
    /// <param name="file">The file path and contents to save.</param>
    public virtual bool Save(FileRef file)
        => Save(file, out _, false);

    /// <summary>
    /// Serializes the current object into the directed path. If the object has a file associated with it, alternatively use <see cref="Save()"/> to overwrite that file.
    /// </summary>
    /// <param name="file">The file path and contents to save.</param>
    /// <param name="ex">The exception that was returned, if any.</param>
    /// <param name="optimized">Whether or not the serialization is optimized and non-tabbed.</param>
    public virtual bool Save(FileRef file, out Exception? ex, bool optimized = false)
    {
        // File is assigned before serializing, so it points at the new target even when the write
        // below fails and false is returned.
        File = file;

        try
        {
            // This path uses System.Text.Json with its own options, not the Json class or
            // GetJsonParameters, so the two Force flags have no effect on files written here;
            // members marked Ignore are left out as the Json class leaves them out.
            JsonSerializerOptions option = new()
            {
                WriteIndented = !optimized,
                TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { Json.ApplyMembers } },
                Converters =
                {
                    new Serialization.JsonConverters.ColorJsonConverter()
                }
            };

            string json    = JsonSerializer.Serialize(this, GetType(), option);

            File.WriteAllText(json);
            // Only the framework's active settings object has its modified flag cleared, and only
            // after the text has been written without throwing.
            if (Framework.Instance.Settings == this)
                Framework.Instance.Settings.IsModified = false;

            ex = null;
            return true;
        }
        catch (Exception e)
        {
            // All failures are reported through the out parameter and the return value; nothing is
            // rethrown to the caller.
            ex = e;
            return false;
        }
    }
    /// <summary>
    /// Serializes the current object into a file using the applicable <see cref="File"/> value.
    /// </summary>
    public virtual bool Save()
        => Save(File, out _, false);

    /// <summary>
    /// Serializes the current object into a file using the applicable <see cref="File"/> value.
    /// </summary>
    /// <param name="optimized">Whether or not the serialization is optimized and non-tabbed.</param>
    public virtual bool Save(bool optimized = false)
        => Save(File, out _, optimized);

    /// <summary>
    /// Serializes the current object into a file using the applicable <see cref="File"/> value.
    /// </summary>
    /// <param name="ex">The exception that was returned, if any.</param>
    public virtual bool Save(out Exception? ex)
        => Save(File, out ex, false);

    /// <summary>
    /// Deserializes the contents of the provided file, if any, into a new object of the provided type.
    /// </summary>
    /// <typeparam name="T">A similar <see cref="SerializableObject"/> derivative to deserialize into.</typeparam>
    /// <param name="file">The file to load and deserialize.</param>
    public static T? Load<T>(FileRef file)
    where T : SerializableObject
    {
        // A missing file yields null rather than an exception; callers must check the result.
        if (!file.Exists)
            return default;

        // Read errors and malformed JSON are not caught here and propagate to the caller, unlike
        // Load(FileRef).
        T? __json = Json.Deserialize<T>(file.ReadAllText())!;
        if (__json != null)
            __json.File = file;

        return __json;
    }

    /// <summary>
    /// Deserializes the contents of the provided file, if any, into a new object of the provided type.
    /// </summary>
    /// <typeparam name="T">A similar <see cref="SerializableObject"/> derivative to deserialize into.</typeparam>
    /// <param name="file">The file to load and deserialize.</param>
    public static T? LoadNew<T>(FileRef file)
    where T : SerializableObject
    {
        if (!file.Exists)
            return default;

        // These options mirror Load(FileRef): unknown content becomes JsonNode values and the
        // color converter is registered; the returned object's File is never set by this method.
        JsonSerializerOptions option = new()
        {
            WriteIndented               = true,
            DefaultIgnoreCondition      = JsonIgnoreCondition.WhenWritingDefault,
            UnknownTypeHandling         = JsonUnknownTypeHandling.JsonNode,
            Converters =
            {
                new Serialization.JsonConverters.ColorJsonConverter()
            }
        };

        return JsonSerializer.Deserialize<T>(file.ReadAllText(), option);
    }

    /// <summary>
    /// Deserializes a JSON file into a new object of the given type.
    /// </summary>
    /// <param name="file">The file to load and deserialize.</param>
    /// <param name="type">The type to deserialize into.</param>
    public object? Load(FileRef file, Type type)
    {
        if (!file.Exists)
            return null;

        return Json.Deserialize(file.ReadAllText(), type);
    }

    /// <summary>
    /// Deserializes the contents of the provided file, if any, into the current instance.
    /// </summary>
    /// <param name="file">The file to load and deserialize.</param>
    public bool Load(FileRef file)
    {
        // File is recorded even when the file does not exist, so a later Save() writes to this
        // path.
        File = file;
        if (!file.Exists)
            return false;

        try
        {
            JsonSerializerOptions option = new()
            {
                WriteIndented               = true,
                DefaultIgnoreCondition      = JsonIgnoreCondition.WhenWritingDefault,
                UnknownTypeHandling         = JsonUnknownTypeHandling.JsonNode,
                TypeInfoResolver            = new DefaultJsonTypeInfoResolver { Modifiers = { Json.ApplyMembers } },
                Converters =
                {
                    new Serialization.JsonConverters.ColorJsonConverter()
                }
            };

            // Deserializes as the runtime type so derived settings are read in full, then copies
            // members onto this instance because a new object cannot replace this.
            var json = JsonSerializer.Deserialize(file.ReadAllText(), GetType(), option);
            json.ShallowCopyTo(this);
            return true;
        }
        catch
        {
            // Any read or parse failure leaves this instance unchanged and returns false.
            return false;
        }
    }

    /// <summary>
    /// Deserializes the file at the designated file path. If the file doesn't exist, a new instance of the given type is automatically created.
    /// </summary>
    /// <typeparam name="T">A similar <see cref="SerializableObject"/> derivative to deserialize into.</typeparam>
    /// <param name="file">The file to load and deserialize.</param>
    /// <param name="fromDisk">Whether or not the file was loaded from disk instead of a newly allocated object.</param>
    public static T LoadOrDefault<T>(FileRef file, out bool fromDisk)
    where T : SerializableObject, new()
    {
        // fromDisk stays false both for a missing file and for a file whose contents deserialize
        // to null.
        fromDisk = false;
        if (!file.Exists)
        {
            T __new = new()
            {
                File = file
            };
            return __new;
        }

        T? json = Json.Deserialize<T>(file.ReadAllText());

        if (json == null)
        {
            // A file that parses to null still gets a fresh default instance, so the method never
            // returns null.
            json = new();
        }
        else
        {
            fromDisk = true;
        }

        json.File = file;

        return json;
    }

    /// <summary>
    /// Deserializes the file at the designated file path using the <see cref="LoadOrDefault{T}(FileRef, out bool)"/> method.
    /// </summary>
    /// <typeparam name="T">A similar <see cref="SerializableObject"/> derivative to deserialize into.</typeparam>
    public static T LoadOrDefault<T>(FileRef file)
    where T : SerializableObject, new()
        => LoadOrDefault<T>(file, out _);
}
