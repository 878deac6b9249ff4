/*
 * Holds key/value pairs that are copied into each new ExceptionContainer; an existing key has its
 * value replaced, and clearFirst empties the dictionary before the set.
 */
namespace Velberex.Exceptions;

public partial class Exceptions
{
    public Dictionary<string, string> AdditionalData { get; } = new();
    public void AddAdditionalData(string key, string value, bool clearFirst = false)
    {
        if (clearFirst == true)
        {
            AdditionalData.Clear();
        }

        AdditionalData[key] = value;
    }
}
