using System.ComponentModel;

namespace Velberex.Windows.Forms.Components.ControlHelp;

/// <summary>
/// The documentation of a control: a title and a body, both rich text.
/// </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public class DocumentationProperties
{
    public DocumentationProperties() { }

    public DocumentationProperties(string? title, string? body)
    {
        Title = title;
        Body = body;
    }

    /// <summary>The title, as rich text.</summary>
    [DefaultValue(null)]
    public string? Title { get; set; }

    /// <summary>The body, as rich text.</summary>
    [DefaultValue(null)]
    public string? Body { get; set; }

    /// <summary>Whether there is any documentation: a title or a body.</summary>
    public bool Populated() => Title.Populated() || Body.Populated();
}
