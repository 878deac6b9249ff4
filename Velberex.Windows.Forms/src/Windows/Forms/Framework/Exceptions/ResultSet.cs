/*
 * Holds the header and body text of a result with the three colors used to draw it; init accessors
 * let an object initializer replace any value set by the constructor.
 */
using System.Diagnostics;
using System.Drawing;

namespace Velberex.Windows.Forms.Framework.Exceptions
{
    [DebuggerDisplay("Header: {Header}, Body: {Body}")]
    public class ResultSet
    {
        public ResultSet(
            Color headerColor,
            Color bodyColor,
            Color gradientColor,
            string header,
            string body)
        {
            this.HeaderColor = headerColor;
            this.BodyColor = bodyColor;
            this.GradientColor = gradientColor;
            Header = header;
            Body = body;
        }

        public Color HeaderColor { get; init; }
        public Color BodyColor { get; init; }
        public Color GradientColor { get; init; }
        public string Header { get; init; }
        public string Body { get; init; }
    }
}
