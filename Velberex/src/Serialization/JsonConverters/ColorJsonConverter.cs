/*
 * Converts System.Drawing.Color to and from a JSON string in ColorTranslator's HTML form, such as
 * "#FF0000" or a known name like "Red".
 */
using System.Drawing;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Velberex.Serialization.JsonConverters
{
  public class ColorJsonConverter : JsonConverter<Color>
  {
    public override Color Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
      return ColorTranslator.FromHtml(reader.GetString()!);
    }

    public override void Write(Utf8JsonWriter writer, Color value, JsonSerializerOptions options)
    {
      writer.WriteStringValue(ColorTranslator.ToHtml(value));
    }
  }
}
