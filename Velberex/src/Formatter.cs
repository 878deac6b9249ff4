/*
 * Re-indents JSON text. Quoted strings are copied through unchanged. Whitespace outside strings is
 * dropped. Line breaks and indentation are inserted around brackets and commas, following a
 * running nesting depth. The one-argument overload takes the indent width from Json.Parameters and
 * passes a string of that many spaces to the two-argument overload.
 */
using System;
using System.Linq;
using System.Text;

namespace Velberex
{
    internal static class Formatter
    {
        #region Helper Methods

        /// <summary>
        /// Appends the indent string count times. A count of zero or less appends nothing.
        /// </summary>
        private static void AppendIndent(StringBuilder sb, int count, string indent)
        {
            for (; count > 0; --count) sb.Append(indent);
        }

        #endregion

        /// <summary>
        /// Converts a string to pretty print where line feeds are inserted and objects are intented.
        /// </summary>
        /// <param name="input">The string to pretty print</param>
        /// <returns>The pretty printed string</returns>
        public static string PrettyPrint(string input)
        {
            return PrettyPrint(input, new string(' ', Json.Parameters.FormatterIndentSpaces));
        }

        public static string PrettyPrint(string input, string spaces)
        {
            StringBuilder output = new StringBuilder(input.Length);
            // tab is the current nesting depth. Opening brackets raise it and closing brackets
            // lower it.
            int tab = 0;
            int len = input.Length;
            char[] chars = input.ToCharArray();

            for (int i = 0; i < len; i++)
            {
                char ch = chars[i];

                // Copies a whole quoted string, including its opening quote. A backslash is
                // appended together with the character after it, so an escaped quote as in "a\"b"
                // does not end the string. When the loop exits, ch holds the closing quote, and
                // the switch below appends it through the default case.
                if (ch == '"')
                {
                    bool inString = true;

                    while (inString)
                    {
                        output.Append(ch);

                        ch = chars[++i];

                        if (ch == '\\')
                        {
                            output.Append(ch);

                            ch = chars[++i];
                        }
                        else if (ch == '"')
                        {
                            inString = false;
                        }
                    }
                }

                switch (ch)
                {
                    // Example with two-space indent: {"a":1} becomes "{", newline, two spaces,
                    // "\"a\": 1", newline, "}".
                    case '{':
                    case '[':
                        output.Append(ch);

                        output.AppendLine();

                        AppendIndent(output, ++tab, spaces);

                        break;

                    // The depth is lowered before the closing bracket is written, so the bracket
                    // lines up with the line that opened it.
                    case '}':
                    case ']':
                        output.AppendLine();

                        AppendIndent(output, --tab, spaces);

                        output.Append(ch);

                        break;

                    case ',':
                        output.Append(ch);

                        output.AppendLine();

                        AppendIndent(output, tab, spaces);

                        break;

                    // A colon outside a string is written with exactly one following space,
                    // whatever spacing the input had.
                    case ':':
                        output.Append(": ");

                        break;

                    default:
                        // Dropping whitespace outside strings means input that is already indented
                        // is rebuilt, not indented twice.
                        if (!Char.IsWhiteSpace(ch))
                            output.Append(ch);

                        break;
                }
            }

            return output.ToString();
        }
    }
}
