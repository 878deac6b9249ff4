namespace Velberex
{
    /// <summary>
    /// Extensions associated with the clipboard.
    /// </summary>
    public static class ClipboardExtensions
    {
        /// <summary>
        /// Safely copies the provided text <see cref="string" /> to clipboard.
        /// </summary>
        /// <param name="maximumCopyAttempts">[Optional] Due to limitations of shared clipboard;
        /// copy can fail. This parameter specifies the number of retries before giving up.</param>
        public static (bool success, string? error) ToClipboard(this string value, int maximumCopyAttempts = 6)
        {
            // At least one attempt is required. For example, the default of 6 gives six tries,
            // with a clear and a pause before the fourth.
            ThrowIf.Value.IsLowerThan(maximumCopyAttempts, 1, nameof(maximumCopyAttempts), "Parameter must be a positive integer of 1 or higher. This is the maximum number of attempts the data is copied to the clipboard should there be repeated failures.");

            // Copy Empty Values Assume a Clear
            if (value.Populated() == false)
            {
                // Empty text is treated as a request to clear the clipboard. A failure to clear is
                // ignored and still reported as success.
                try { System.Windows.Forms.Clipboard.Clear(); }
                catch (Exception) { /* Nothing */ }
                return (true, null);
            }

            // Attempt to Copy
            for (var i = 0; i < maximumCopyAttempts; i++)
            {
                // The reset runs once, at the halfway attempt. For example, with 6 attempts i is 3
                // and the pause is 45 ms, while with 1 attempt i is 0 and the pause is 0 ms.
                if (i == maximumCopyAttempts / 2)
                {
                    // Clipboard can get locked during Copy - this can happen if other code
                    // also accesses the clipboard. Clear it and wait a little before retrying.
                    try
                    {
                        System.Windows.Forms.Clipboard.Clear();
                        // DoEvents pumps pending messages so that the UI thread keeps processing
                        // while waiting for the clipboard.
                        System.Windows.Forms.Application.DoEvents();
                        Thread.Sleep(15 * i);
                    }
                    catch (Exception) { /* Nothing */ }
                }

                try
                {
                    // Every failure, whatever its type, is swallowed so the loop can retry until
                    // the attempts run out.
                    System.Windows.Forms.Clipboard.SetText(value);
                    return (true, null);
                }
                catch (Exception) { /* Nothing */ }
            }

            // Failure is reported through the returned tuple, not by throwing.
            return (false, "Couldn't copy text to clipboard. Clipboard is in-use or locked by another application?");
        }

        /// <summary>
        /// Safely clips an object such as an serializable class instance
        /// to complex clipboard type storage.
        /// </summary>
        public static void ToClipboard(this object obj)
        {
            // The clipboard format is named after the runtime type's full name, so
            // FromClipboard<T> must be called with that exact type to find it.
            var format = System.Windows.Forms.DataFormats.GetFormat(obj.GetType().FullName);
            var dataObject = new System.Windows.Forms.DataObject();
            // Passing true permits the data to be converted to other formats when it is read back.
            dataObject.SetData(format.Name, true, obj);
            // Unlike the text overload, there is no retry and no catch, so any clipboard error
            // propagates to the caller.
            System.Windows.Forms.Clipboard.SetDataObject(dataObject);
        }

        /// <summary>
        /// Gets the <see cref="Object"/> from clipboard <see cref="IDataObject"/>.
        /// </summary>
        public static T? FromClipboard<T>()
        {
            try
            {
                // The format is looked up by T's full name, which matches what ToClipboard(object)
                // stored for an object of exactly that type.
                var format = System.Windows.Forms.DataFormats.GetFormat(typeof(T).FullName!);
                var retrievedDataObject = System.Windows.Forms.Clipboard.GetDataObject();
                // An empty clipboard or any exception, including a failed cast, falls through to
                // return default.
                if (retrievedDataObject!.GetDataPresent(format.Name))
                {
                    var obj = (T)retrievedDataObject.GetData(format.Name);
                    if (obj != null) { return obj; }
                }
            }
            catch { /* Nothing */ }
            // Reached when the format is missing, the data is null, or any step threw. For
            // reference types this is null.
            return default;
        }
    }
}
