/*
 * Represents a changelog as a list of entries plus a text format, and provides validation, loading
 * from JSON and saving to JSON. Changing TextFormat raises TextFormatChanged. ConformToTextFormat
 * clears each item's Rtf whenever the format is not RichText, and Save runs it before serializing
 * unless asked not to. Load and Save report failures through their returned tuples instead of
 * throwing.
 */
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Text;

namespace Velberex.Update
{
  public class Changelog
  {
    public const string UNCOMPRESSED_EXTENSION = "huc";
    public const string COMPRESSED_EXTENSION = "hcc";

    private TextFormatting _textFormat;
    [Browsable(true), DefaultValue(null),
      Description("The entries for the change log.")]
    public List<ChangelogEntry> Entries { get; set; } = new();

    public event EventHandler? TextFormatChanged;
    protected virtual void OnTextFormatChanged()
      => TextFormatChanged?.Invoke(this, EventArgs.Empty);

    [Browsable(true), DefaultValue(typeof(TextFormatting), "Plain"),
      Description("The format of ChangelogItem.Text. Only Plain is supported. Default: Plain")]
    public TextFormatting TextFormat
    {
      get => _textFormat;
      set
      {
        _textFormat = value;
        OnTextFormatChanged();
      }
    }
    
    public void ConformToTextFormat()
    {
      // Any format other than RichText drops the RTF content from every item in every entry.
      if (TextFormat != TextFormatting.RichText)
      {
        foreach (ChangelogEntry entry in Entries)
          foreach (ChangelogItem item in entry.Items)
            item.Rtf = null;
      }
    }

    public (ValidateResult, string?) Validate(bool validateChildren = true)
    {
      // An empty Entries list fails validation before any child is checked.
      if (!Entries.Populated())
        return (ValidateResult.Error, "Entries collection is empty; no " +
          nameof(ChangelogEntry) + " items have been added.");

      if (validateChildren)
      {
        (ValidateResult, string?) result;
        // Versions are compared by their string form, so a later entry that repeats an earlier
        // version string fails validation.
        HashSet<string> versions = new(Entries.Count + 1);
        foreach (ChangelogEntry entry in Entries)
        {
          result = entry.Validate(validateChildren);
          
          // The first child result that is not OK is returned unchanged and ends validation.
          if (result.Item1 != ValidateResult.OK)
            return result;
          if (entry.Version is not null)
          {
            if (versions.Contains(entry.Version.ToString()))
              return (ValidateResult.Error,
                $"There seems to be multiple items with the same version of {entry.Version}");
            versions.Add(entry.Version.ToString());
          }

          foreach (ChangelogItem item in entry.Items)
          {
            result = entry.Validate(validateChildren);

            if (result.Item1 != ValidateResult.OK)
              return result;
          }
        }
      }
      
      return (ValidateResult.OK, null);
    }

    public static async Task<(bool, Changelog?, string?)> Load(string fileName)
    {
      string text;

      try
      {
        // The file is read as UTF-8 on a thread-pool thread; separate try blocks give read
        // failures and parse failures their own messages.
        text = await Task.Run(() => File.ReadAllText(fileName, new UTF8Encoding()));
      }
      catch (Exception ex)
      {
        return (false, null, ex.Message);
      }

      try
      {
        return (true, Json.Deserialize<Changelog>(text), null);
      }
      catch (Exception ex)
      {
        return (false, null, ex.Message);
      }
    }

    public async Task<(bool, string?, string?)> Save(
      FileRef fileName,
      bool minify = true,
      bool removeExtraneousFormatting = true)
    {
      fileName.ChangeExtension(UNCOMPRESSED_EXTENSION);

      // Clearing the unused RTF before serializing keeps it out of the saved JSON.
      if (removeExtraneousFormatting)
        this.ConformToTextFormat();

      try
      {
        (bool is_success, string message) result = await Json.SerializeToFileAsync(
          this,
          fileName,
          !minify);

        // A successfully written file is added to the framework's deletion queue; the tuple
        // carries success, the file reference and the serializer's message.
        if (result.is_success)
          Framework.Instance.Paths.AddToDeletionQueue(fileName);
        return (result.is_success, fileName, result.message);
      }
      catch (Exception ex)
      {
        return (false, fileName, ex.Message);
      }
    }

    public Changelog() { }
  }
}
