/*
 * Describes a byte pattern that identifies a file at its start and, optionally, at a fixed
 * distance from its end. FileFormat.HasBinaryIndentifier consumes it. The string constructor
 * encodes text as UTF-16 little-endian through Encoding.Unicode, while the byte-array constructor
 * stores the arrays as given. A null or empty string leaves the matching byte array null, and the
 * matcher treats that side as no constraint.
 */
using System.Text;

namespace Velberex.FileFormats;

public class BinarySequence
{
    public BinarySequence(
        string                       startValue,
        Int32                        startIndex = 0,
        string?                      endValue   = null, 
        Int32                        endIndex   = 0
    )
    {
        if (!String.IsNullOrEmpty(startValue))
        {
            // Each character becomes two bytes, so "AB" is stored as 41 00 42 00.
            StartBytes = Encoding.Unicode.GetBytes(startValue);
        }

        StartIndex = startIndex;

        if (!String.IsNullOrEmpty(endValue))
        {
            EndBytes = Encoding.Unicode.GetBytes(endValue);
        }
            
        EndIndex = endIndex;
    }
        
    public BinarySequence(
        Byte[]                       startArray,
        Int32                        startIndex = 0,
        Byte[]?                      endArray   = null, 
        Int32                        endIndex   = 0
    )
    {
        StartBytes = startArray;
        StartIndex = startIndex;
        EndBytes = endArray;
        EndIndex = endIndex;
    }

    public BinarySequence() 
    {
        // This constructor is only here for serialization purposes and should not be used in your own code.
    }

    #region Properties

    [Browsable(true), DefaultValue(0), Category(@"Behavior"), Description("The starting position the StartBytes sequence is located. Default: 0")]
    public Int32 StartIndex
    {
        get;
        set;
    }

    [Browsable(true), DefaultValue(null), Category(@"Behavior"), Description("The array of bytes that identifies this BinarySequence at the start of the file.")]
    public Byte[] StartBytes
    {
        get;
        set;
    }

    /// <summary>
    /// HasBinaryIndentifier seeks EndIndex bytes back from the end and reads EndBytes.Length bytes
    /// there. EndIndex must therefore be at least EndBytes.Length for the read to cover the whole
    /// pattern.
    /// </summary>
    [Browsable(true), DefaultValue(0), Category(@"Behavior"), Description("The ending position the EndBytes sequence is located. Default: 0")]
    public Int32 EndIndex
    {
        get;
        set;
    }

    [Browsable(true), DefaultValue(null), Category(@"Behavior"), Description("The array of bytes that identifies this BinarySequence at the end of the file.")]
    public Byte[] EndBytes
    {
        get;
        set;
    }

    #endregion
}
