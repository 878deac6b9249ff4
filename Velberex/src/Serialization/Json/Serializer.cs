/*
 * Writes objects to JSON files and reads them back with System.Text.Json, using one shared options
 * object that the static constructor builds once. Writing reports success as a bool and swallows
 * every exception. Reading reports a missing file as (false, default) but lets parse and I/O
 * errors reach the caller.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.IO;
using System.Threading.Tasks;
using Velberex.Serialization.JsonConverters;

namespace Velberex.Serialization.Json
{
    public static class Serializer
    {
        static Serializer()
        {
            // Properties holding their type's default (null, 0, false) are left out of the output,
            // so a reader gets those defaults back when the property is absent.
            Options = new JsonSerializerOptions
            {
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault,
            };
            
            Options.Converters.Add(new ColorJsonConverter());
        }

        public static JsonSerializerOptions Options { get; }

        public static async Task<bool> SerializeToFile(object value, string fileName, bool prettyPrint)
        {
            try
            {
                // A failed delete is ignored because File.Create below truncates an existing file
                // anyway.
                if (File.Exists(fileName)) File.Delete(fileName);
            }
            catch (Exception)
            {

            }
            try
            {
                using FileStream fs = File.Create(fileName, 131072, FileOptions.Asynchronous | FileOptions.SequentialScan);
                // value.GetType() serializes the members of the runtime type rather than only
                // those of object, and a null value throws here and ends as false. Indenting works
                // on a copy, so the shared Options stay unchanged.
                await JsonSerializer.SerializeAsync(fs, value, value.GetType(), prettyPrint ? new JsonSerializerOptions(Options) { WriteIndented = true } : Options);
                // The stream is flushed asynchronously before the using declaration disposes it.
                await fs.FlushAsync();

                return true;
            }
            catch (Exception)
            {

            }

            return false;

        }

        public static async Task<bool> SerializeToFile(object value, string fileName)
        {
            
            return await SerializeToFile(value, fileName, false);
        }
        
        public static async Task<(bool,T)> DeserializeFromFileAsync<T>(string fileName)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    using (FileStream stream = System.IO.File.OpenRead(fileName))
                    {
                        // A file holding only the JSON literal null returns (true, default).
                        return (true, await JsonSerializer.DeserializeAsync<T>(stream, Options));
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            else return (false, default(T));
        }

        public static (bool, T) DeserializeFromFile<T>(string fileName)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    using (FileStream stream = File.OpenRead(fileName))
                    {
                        return (true, JsonSerializer.Deserialize<T>(stream, Options));
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            else return (false, default(T));
        }
    }

}
