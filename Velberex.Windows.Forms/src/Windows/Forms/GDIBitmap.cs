using System.Runtime.InteropServices;

namespace Velberex.Windows.Forms;

/// <summary>Represents a CBitmap object.</summary>
public class GDIBitmap : IDisposable
{
    /// <summary>
    /// Transparency shape in bitmap coordinates. It is only set when the bitmap was loaded with a
    /// mask colour other than Color.Transparent; while it is null, DrawTransparent throws.
    /// </summary>
    Region? region = null;

    /// <summary>Ternary raster operations.</summary>
    public enum TernaryRasterOperations
    {
        /// <summary>dest = source</summary>
        SRCCOPY = 0x00CC0020,

        /// <summary>dest = source OR dest</summary>
        SRCPAINT = 0x00EE0086,

        /// <summary>dest = source AND dest</summary>
        SRCAND = 0x008800C6,

        /// <summary>dest = source XOR dest</summary>
        SRCINVERT = 0x00660046,

        /// <summary>dest = source AND (NOT dest)</summary>
        SRCERASE = 0x00440328,

        /// <summary>dest = (NOT source)</summary>
        NOTSRCCOPY = 0x00330008,

        /// <summary>dest = (NOT src) AND (NOT dest)</summary>
        NOTSRCERASE = 0x001100A6,

        /// <summary>dest = (source AND pattern)</summary>
        MERGECOPY = 0x00C000CA,

        /// <summary>dest = (NOT source) OR dest</summary>
        MERGEPAINT = 0x00BB0226,

        /// <summary>dest = pattern</summary>
        PATCOPY = 0x00F00021,

        /// <summary>dest = DPSNoo</summary>
        PATPAINT = 0x00FB0A09,

        /// <summary>dest = pattern XOR dest</summary>
        PATINVERT = 0x005A0049,

        /// <summary>dest = (NOT dest)</summary>
        DSTINVERT = 0x00550009,

        /// <summary>dest = BLACK	</summary>
        BLACKNESS = 0x00000042,

        /// <summary>dest = WHITE	</summary>
        WHITENESS = 0x00FF0062
    }

    [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
    internal static extern nint SelectObject(nint hDC, nint hObject);

    [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
    internal static extern nint CreateCompatibleDC(nint hDC);

    [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
    internal static extern bool BitBlt(nint hObject, int nXDest, int nYDest, int nWidth, int nHeight, nint hObjSource, int nXSrc, int nYSrc, TernaryRasterOperations dwRop);

    [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
    internal static extern bool DeleteObject(nint hObject);

    [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
    internal static extern bool DeleteDC(nint hDC);

    /// <summary>
    ///     Sets the position of the region's data. To reset to the original position,
    ///     call this method again with dx = -region.x and dy = -region.y
    /// </summary>
    [DllImport("gdi32")]
    public static extern int OffsetRgn(nint hRgn, int x, int y);

    /// <summary>Gets or sets the offset.</summary>
    public Point Offset { get; set; } = Point.Empty;

    /// <summary>
    ///     Prevents a default instance of the <see cref="GDIBitmap" /> class from being created.
    /// </summary>
    GDIBitmap()
    {
    }

    /// <summary>Finalizes an instance of the <see cref="GDIBitmap" /> class.</summary>
    ~GDIBitmap() => Dispose();

    /// <summary>Gets a value indicating the HBITMAP handle of the CreateDIBSection object.</summary>
    public nint Handle { get; private set; }
    /// <summary>Gets the width of the bitmap.</summary>
    public int Width { get; private set; }
    /// <summary>Gets the height of the bitmap.</summary>
    public int Height { get; private set; }

    /// <summary>Sets the alignment of the offset from a predefined value.</summary>
    public ContentAlignment OffsetAlignment
    {
        // Computed from the current Width and Height, so it only makes sense once an image has
        // been loaded. For example, BottomRight on a 100x50 bitmap gives Offset (100, 50), so Draw
        // at (200, 200) places the top-left corner at (100, 150). Centre positions round down: a
        // width of 101 gives 50.
        set
        {
            switch (value)
            {
                case ContentAlignment.BottomCenter:
                    Offset = new Point(Width / 2, Height);
                    break;
                case ContentAlignment.BottomLeft:
                    Offset = new Point(0, Height);
                    break;
                case ContentAlignment.BottomRight:
                    Offset = new Point(Width, Height);
                    break;
                case ContentAlignment.MiddleCenter:
                    Offset = new Point(Width / 2, Height / 2);
                    break;
                case ContentAlignment.MiddleLeft:
                    Offset = new Point(0, Height / 2);
                    break;
                case ContentAlignment.MiddleRight:
                    Offset = new Point(Width, Height / 2);
                    break;
                case ContentAlignment.TopCenter:
                    Offset = new Point(Width / 2, 0);
                    break;
                case ContentAlignment.TopLeft:
                    Offset = new Point(0, 0);
                    break;
                case ContentAlignment.TopRight:
                    Offset = new Point(Width, 0);
                    break;
            }
        }
    }

    /// <summary>Draws the bitmap.</summary>
    /// <param name="graphics">The Graphics object to draw the bitmap to.</param>
    /// <param name="x">The X coordinate.</param>
    /// <param name="y">The Y coordinate.</param>
    public void Draw(Graphics graphics, int x, int y)
    {
        // No GDI+ drawing may be done on graphics between GetHdc and ReleaseHdc.
        var graphicsHandle = graphics.GetHdc();
        // create a memory device context and attach the graphic to the handle
        var memoryDeviceContext = CreateCompatibleDC(graphicsHandle);
        // attach the bitmap to the memory device context
        SelectObject(memoryDeviceContext, Handle);
        // Subtracting Offset makes (x, y) the anchor point instead of the top-left corner.
        BitBlt(graphicsHandle, x - Offset.X, y - Offset.Y, Width, Height, memoryDeviceContext, 0, 0,
                    TernaryRasterOperations.SRCCOPY);
        // free memory created for the device context
        DeleteDC(memoryDeviceContext);
        // release graphics object
        graphics.ReleaseHdc();
    }

    /// <summary>Draws the bitmap while retaining the region of Graphics.</summary>
    /// <param name="graphics">The Graphics object to draw the bitmap to.</param>
    /// <param name="x">The X coordinate of where to draw the bitmap.</param>
    /// <param name="y">The Y coordinate of where to draw the bitmap.</param>
    /// <example>
    ///     The below example embraces this usage, as FormBackImage will not overwrite itself
    ///     (causing a lack of repainting.)
    ///     <code>
    ///   protected override void OnPaintBackground(PaintEventArgs e)
    ///   {
    ///       FormBackImage.DrawHonourRegion(e.Graphics, 0, 0);
    ///       base.OnPaintBackground(e);
    ///   }
    ///   </code>
    /// </example>
    public void DrawHonourRegion(Graphics graphics, int x, int y)
    {
        // The clip handle is taken before GetHdc, while the Graphics object is still usable for
        // GDI+ calls. This method owns the handle and deletes it once the blit is done.
        var region = graphics.Clip.GetHrgn(graphics);
        var graphicsHandle = graphics.GetHdc();
        // select clipping region. Return old one.
        var oldhRgn = SelectObject(graphicsHandle, region);
        // create a memory device context and attach the graphic to the handle
        var memoryDeviceContext = CreateCompatibleDC(graphicsHandle);
        // attach the bitmap to the memory device context
        SelectObject(memoryDeviceContext, Handle);
        BitBlt(graphicsHandle, x - Offset.X, y - Offset.Y, Width, Height, memoryDeviceContext, 0, 0,
                    TernaryRasterOperations.SRCCOPY);
        SelectObject(graphicsHandle, oldhRgn);
        DeleteObject(region);
        // free memory created for the device context
        DeleteDC(memoryDeviceContext);
        // release graphics object
        graphics.ReleaseHdc();
    }

    /// <summary>Draws the bitmap with the transparency key specified in LoadFile.</summary>
    /// <param name="graphics">The Graphics object to draw the bitmap to.</param>
    /// <param name="x">The X coordinate.</param>
    /// <param name="y">The Y coordinate.</param>
    /// <exception cref="ApplicationException">
    ///     Thrown when the GDIBitmap doesn't actually have an associated region, and
    ///     therefore therein can't be rendered transparently.
    /// </exception>
    public void DrawTransparent(Graphics graphics, int x, int y)
    {
        if (region == null)
            throw new ApplicationException("The GDIBitmap was not loaded with a mask color and therefore has no region assocated with it. The image cannot be rendered transparently.");

        // GetHrgn returns a new handle, so shifting it leaves the stored region where it is. The
        // handle is deleted after the blit.
        var myRegion = region.GetHrgn(graphics);
        // Moves the mask by the same amount as the blit destination so it lines up with the image.
        // For example, x = 50 with Offset.X = 10 shifts it 40 to the right.
        OffsetRgn(myRegion, x - Offset.X, y - Offset.Y);
        var graphicsHandle = graphics.GetHdc();
        // select clipping region. Return old one.
        var oldhRgn = SelectObject(graphicsHandle, myRegion);
        // create a memory device context and attach the graphic to the handle
        var memoryDeviceContext = CreateCompatibleDC(graphicsHandle);
        // attach the bitmap to the memory device context
        SelectObject(memoryDeviceContext, Handle);
        BitBlt(graphicsHandle, x - Offset.X, y - Offset.Y, Width, Height, memoryDeviceContext, 0, 0,
                    TernaryRasterOperations.SRCCOPY);
        SelectObject(graphicsHandle, oldhRgn);
        DeleteObject(myRegion);
        // free memory created for the device context
        DeleteDC(memoryDeviceContext);
        // release graphics object
        graphics.ReleaseHdc();
    }

    /// <summary>
    /// Builds a region from the pixels that count as solid: with opaque false, every pixel that
    /// differs from the key; with opaque true, only pixels equal to the key. The region is made of
    /// one-pixel-high rectangles in bitmap coordinates, with the origin at the top-left pixel.
    /// </summary>
    static unsafe Region CreateBitmapRegion(Bitmap bitmap, Color transparencyKey, bool opaque)
    {
        if (bitmap == null)
            throw new ArgumentNullException("Bitmap", "Bitmap cannot be null!");

        var unit = GraphicsUnit.Pixel;
        var boundsF = bitmap.GetBounds(ref unit);
        var bounds = new Rectangle((int)boundsF.Left, (int)boundsF.Top, (int)boundsF.Width, (int)boundsF.Height);
        // Packs the key the same way a Format32bppArgb pixel reads as a uint, so whole pixels can
        // be compared. For example, opaque magenta (A255 R255 G0 B255) packs to 0xFFFF00FF, and
        // the key's alpha must match too.
        var tKey = ((uint)transparencyKey.A << 24) | ((uint)transparencyKey.R << 16) | ((uint)transparencyKey.G << 8) | transparencyKey.B;
        var bitmapData = bitmap.LockBits(bounds, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        var pixPtr = (uint*)bitmapData.Scan0.ToPointer();
        var height = (int)boundsF.Height;
        var width = (int)boundsF.Width;
        var regionGp = new System.Drawing.Drawing2D.GraphicsPath();

        for (var y = 0; y < height; y++)
        {
            var pixel = (byte*)pixPtr;
            for (var x = 0; x < width; x++)
            {
                // == binds tighter than ^, so this reads !(opaque ^ (pixel == key)).
                if (!(opaque ^ *pixPtr == tKey))
                {
                    var rectStart = x;

                    // Extends the run while pixels keep matching. It stops with x and pixPtr on
                    // the first pixel that doesn't match, or at the end of the row.
                    for (; x < width && !(opaque ^ *pixPtr == tKey); x++, pixPtr++) ;
                    // The run covers rectStart up to x, not including x. For example, matches at x
                    // = 3..6 give a rectangle at (3, y) that is 4 wide.
                    regionGp.AddRectangle(new Rectangle(rectStart, y, x - rectStart, 1));
                }
                // Steps past the pixel that ended the run. That pixel doesn't match, so skipping
                // it loses nothing.
                pixPtr++;
            }
            // The next row starts from the saved row start plus Stride. This holds however far the
            // inner loop moved pixPtr, including past the end of the row.
            pixPtr = (uint*)(pixel + bitmapData.Stride);
        }
        var region = new Region(regionGp);
        regionGp.Dispose();
        // The pixels stay locked until the scan is finished, because pixPtr points into the locked
        // buffer.
        bitmap.UnlockBits(bitmapData);
        return region;
    }

    /// <summary>Tile draws the bitmap.</summary>
    /// <param name="graphics">The Graphics object to draw the bitmap to.</param>
    /// <param name="area">The area of where to draw the bitmap in the Graphics object.</param>
    public void TileDraw(Graphics graphics, Rectangle area) => TileDraw(graphics, area.X, area.Y, area.Width, area.Height);

    /// <summary>Tile draws the bitmap.</summary>
    /// <param name="graphics">The Graphics object to draw the bitmap to.</param>
    /// <param name="x">The X coordinate.</param>
    /// <param name="y">The Y coordinate.</param>
    /// <param name="width">The width.</param>
    /// <param name="height">The height.</param>
    public void TileDraw(Graphics graphics, int x, int y, int width, int height)
    {
        var handle = graphics.GetHdc();
        // create a memory device context and attach the graphic to the handle
        var hMemoryDC = CreateCompatibleDC(handle);
        // attach the bitmap to the memory device context
        SelectObject(hMemoryDC, Handle);
        var xMax = x;
        var yMax = y;
        var xDestMax = x + width;
        var yDestMax = y + height;
        var xTile = 0;
        var yTile = 0;

        // Tiles go column by column, and the row position is reset for each column. A zero or
        // negative width or height draws nothing.
        for (; (xMax < xDestMax); (xMax) += Width)
        {
            yMax = y;
            for (; (yMax < yDestMax); (yMax) += Height)
            {
                xTile = Width;
                yTile = Height;
                // Trims the last tile at the right edge. For example, an area 250 wide with a
                // 100-wide bitmap gives tiles at x, x+100 and x+200, and the last one is 50 wide.
                if ((xMax + xTile > xDestMax))
                {
                    (xTile) -= (((xMax + xTile) - xDestMax));
                }

                if ((yMax + yTile > yDestMax))
                {
                    (yTile) -= (((yMax + yTile) - yDestMax));
                }

                // Each tile copies from the bitmap's top-left, so trimmed tiles show the left or
                // top part of the image.
                BitBlt(handle, xMax, yMax, xTile, yTile, hMemoryDC, 0, 0, TernaryRasterOperations.SRCCOPY);
            }
        }
        // free memory created for the device context
        DeleteDC(hMemoryDC);
        // release graphics object
        graphics.ReleaseHdc();
    }

    /// <summary>Converts a GDI+ bitmap to Bitmap.</summary>
    /// <param name="gdipBitmap">The GDI+ bitmap to convert.</param>
    /// <param name="maskColor">The mask color (transparency key).</param>
    /// <param name="disposeBitmap">Dispose the bitmap after use.</param>
    /// <returns>The object.</returns>
    public static GDIBitmap FromBitmap(Bitmap gdipBitmap, Color maskColor, bool disposeBitmap)
    {
        // The constructor is private, so FromBitmap and Load are the only ways to create an
        // instance.
        GDIBitmap bitmap = new()
        {
            Width = gdipBitmap.Width,
            Height = gdipBitmap.Height
        };

        // The region is built from the source pixels before the source bitmap may be disposed
        // further down.
        if (maskColor != Color.Transparent)
            bitmap.region = CreateBitmapRegion(gdipBitmap, maskColor, false);

        // This object owns the GDI bitmap handle and frees it in Dispose.
        bitmap.Handle = gdipBitmap.GetHbitmap();
        if (disposeBitmap)
            gdipBitmap.Dispose();

        return bitmap;
    }

    /// <summary>Converts the Bitmap to a GDI+ bitmap.</summary>
    public Bitmap ToBitmap()
    {
        Bitmap image = new(Width, Height);
        using var graphics = Graphics.FromImage(image);
        graphics.Clear(Color.Black);
        // Draw subtracts Offset, so with a non-zero Offset the copy is shifted and the uncovered
        // part stays black.
        Draw(graphics, 0, 0);
        return image;
    }

    /// <summary>Loads the specified file.</summary>
    /// <param name="path">The path to the file.</param>
    /// <param name="maskColor">The mask color (transparency key).</param>
    /// <returns>The object.</returns>
    public static GDIBitmap Load(string path, Color maskColor) => FromBitmap((Bitmap)Image.FromFile(path), maskColor, true);

    /// <summary>Loads the specified file.</summary>
    /// <param name="path">The path to the file.</param>
    /// <returns>The object.</returns>
    public static GDIBitmap Load(string path) => FromBitmap((Bitmap)Image.FromFile(path), Color.Transparent, true);

    /// <summary>Performs application-defined tasks associated with freeing, releasing, or
    /// resetting unmanaged resources.</summary>
    public void Dispose()
    {
        if (Handle != IntPtr.Zero)
        {
            // Once the handle is freed here, the finalizer no longer needs to run.
            GC.SuppressFinalize(this);
            DeleteObject(Handle);
            Handle = IntPtr.Zero;
        }
    }
}
