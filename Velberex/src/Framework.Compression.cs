using System.IO;
using System.IO.Compression;

namespace Velberex;

/// <summary>
/// A class which utilizes the <see cref="System.IO.Compression"/> algorithms to compress byte streams and binaries.
/// </summary>
public class Compress
{
    /// <summary>Compresses a file using the GZip algorithm.</summary>
    /// <param name="input">The input path of the file.</param>
    /// <param name="output">The output path of the file.</param>
    public static void GZipCompressFile(string input, string output)
    {
        FileStream? inFile = null;
        FileStream? outFile = null;
        GZipStream? gStream = null;

        try
        {
            inFile = new FileStream(input, FileMode.Open, FileAccess.Read, FileShare.Read);
            outFile = new FileStream(output,
                FileMode.Create);
            // The GZip stream leaves the output file open so the finally block controls disposal
            // order.
            gStream = new GZipStream(outFile, CompressionLevel.Optimal, true);
            var read = new byte[4096];
            while (true)
            {
                var numRead = inFile.Read(read, 0, 4096);

                // Returning from inside try still runs finally, which disposes the GZip stream and
                // flushes its trailer before the output file closes.
                if (numRead == 0)
                    return;

                gStream.Write(read, 0, numRead);
            }
        }
        finally
        {
            Utility.DisposeAndNull(ref inFile);
            // The GZip stream must be disposed before the output file, otherwise the compressed
            // trailer cannot be written.
            gStream?.Dispose();
            Utility.DisposeAndNull(ref outFile);
        }
    }

    /// <summary>Decompresses a file using the GZip algorithm.</summary>
    /// <param name="input">The input path of the file.</param>
    /// <param name="output">The output path of the file.</param>
    public static void GZipDecompressFile(string input, string output)
    {
        FileStream? inFile = null;
        FileStream? outFile = null;
        GZipStream? gStream = null;

        try
        {
            inFile = new FileStream(input, FileMode.Open, FileAccess.Read, FileShare.Read);
            outFile = new FileStream(output,
                FileMode.Create);
            gStream = new GZipStream(inFile, CompressionMode.Decompress);
            var read = new byte[4096];
            while (true)
            {
                var numRead = gStream.Read(read, 0, 4096);

                if (numRead == 0)
                    return;

                outFile.Write(read, 0, numRead);
            }
        }
        finally
        {
            inFile?.Dispose();
            gStream?.Dispose();
            outFile?.Dispose();
        }
    }

    /// <summary>Compresses a stream using the GZip algorithm.</summary>
    /// <param name="input">The input path of the data stream.</param>
    /// <param name="output">The output path of the data stream.</param>
    public static void GZipCompressStream(Stream input, Stream output)
    {
        GZipStream? gStream = null;
        // Input is rewound, so callers must pass a seekable stream and the whole stream is
        // compressed.
        input.Position = 0;
        try
        {
            // Leaving output open lets callers such as GZipCompressBytes read it after
            // compression.
            gStream = new GZipStream(output, CompressionLevel.Optimal, true);
            // The length is cast to int, so inputs beyond Int32.MaxValue bytes are not supported
            // here.
            input.ToStream(gStream, 4096, (int)input.Length);
        }
        finally
        {
            gStream?.Dispose();
        }
    }

    /// <summary>Decompresses a stream using the GZip algorithm.</summary>
    /// <param name="input">The input path of the data stream.</param>
    /// <param name="output">The output path of the data stream.</param>
    public static void GZipDecompressStream(Stream input, Stream output)
    {
        GZipStream? gStream = null;
        // Input is rewound, so it must be seekable; disposing the GZip stream here also closes the
        // input.
        input.Position = 0;
        try
        {
            gStream = new GZipStream(input, CompressionMode.Decompress);
            var read = new byte[4096];
            while (true)
            {
                var numRead = gStream.Read(read, 0, 4096);

                if (numRead == 0)
                    return;

                output.Write(read, 0, numRead);
            }
        }
        finally
        {
            gStream?.Dispose();
        }
    }

    /// <summary>Compresses bytes using the GZip algorithm.</summary>
    /// <param name="input">The input bytes to compress.</param>
    public static byte[] GZipCompressBytes(byte[] input)
    {
        using var inStream = new MemoryStream(input);
        using var outStream = new MemoryStream();
        // The output array is read only after the compression method disposed its GZip stream, so
        // the trailer is included.
        GZipCompressStream(inStream, outStream);
        return outStream.ToArray();
    }

    /// <summary>Decompresses bytes using the GZip algorithm.</summary>
    /// <param name="input">The input bytes to decompress.</param>
    public static byte[] GZipDecompressBytes(byte[] input)
    {
            
        using var inStream  = new MemoryStream(input);
        using var outStream = new MemoryStream();
        GZipDecompressStream(inStream, outStream);
        return outStream.ToArray();
    }
}
