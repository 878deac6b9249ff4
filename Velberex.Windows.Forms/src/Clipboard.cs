using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Velberex
{
    public static class Clipboard
    {
        /// <summary>
        /// Tries to empty the system clipboard up to attempts times, since another process may hold
        /// it open. Returns false only when every attempt throws.
        /// </summary>
        public static bool Clear(int attempts = 4)
        {
            // attempts must be at least 1; with 0 the loop would never try and would just return
            // false.
            ThrowIf.Value.IsLowerThan(attempts, 1, nameof(attempts));

            // With the default of 4, total sleeping is at most 4 × 25 = 100 ms.
            for (int a = 0; a < attempts; a++)
            {
                try
                {
                    System.Windows.Forms.Clipboard.Clear();

                    return true;
                }
                catch (Exception)
                {
                }

                // Runs after every failure, including the last; exceptions are swallowed so
                // callers see only the result.
                Thread.Sleep(25);
            }

            return false;
        }



        /// <summary>
        /// Each value is the exact format string, so spelling, spacing and case must stay as
        /// written.
        /// </summary>
        public static class ExtendedDataFormats
        {
            // https://github.com/dotnet/winforms/blob/master/src/System.Private.Windows/artifacts/references/net5.0-windows7.0/System.Private.Windows.Core.Ref.cs#L3674
            /// <summary>
            /// Specifies the standard Microsoft Windows clipboard format for a waveform-audio data.
            /// </summary>
            public const string Riff = "RiffAudio"; // RIFF

            /// <summary>
            /// Specifies the Microsoft Windows clipboard format for a waveform-audio data.
            /// </summary>
            public const string WaveAudio = "WaveAudio"; // WaveAudio

            /// <summary>
            /// Specifies the standard Microsoft Windows clipboard format for a device-independent bitmap (DIB).
            /// </summary>
            public const string Dib = "Dib"; // CF_DIB

            /// <summary>
            /// Specifies the Windows Palette format.
            /// </summary>
            public const string Palette = "Palette"; // CF_PALETTE

            /// <summary>
            /// Specifies the Tagged-Image File Format (TIFF).
            /// </summary>
            public const string Tiff = "TaggedImageFileFormat"; // TaggedImageFileFormat

            public const string CommaSeparatedValue = "Csv"; // CSV


            public const string Html = "HTML Format"; // HTML Format

            /// <summary>
            /// Specifies the standard Windows OEM text format.
            /// </summary>
            public const string OemText = "OEMText"; // CF_OEMTEXT

            /// <summary>
            /// Specifies the standard ANSI text format.
            /// </summary>
            public const string Text = "Text";

            public const string Rtf = "Rich Text Format";

            public const string Serializable = "WindowsForms10PersistentObject";


            public const string StringFormat = "System.String"; // String

            /// <summary>
            /// Specifies the standard Windows Unicode text format.
            /// </summary>
            public const string UnicodeText = "UnicodeText"; // CF_UNICODETEXT

            /// <summary>
            /// Specifies the Windows file drop format.
            /// </summary>
            public const string FileDrop = "FileDrop"; // CF_HDROP

            public const string SymbolicLink = "SymbolicLink"; // SymbolicLink

            public const string Dif = "DataInterchangeFormat"; // CF_DIF

            public const string EnhancedMetafile = "EnhancedMetafile";

            /// <summary>
            /// Specifies the standard Windows locale format.
            /// </summary>
            public const string Locale = "Locale"; // CF_LOCALE

            public const string MetafilePict = "MetaFilePict";

            public const string PenData = "PenData";
        }
    }
}
