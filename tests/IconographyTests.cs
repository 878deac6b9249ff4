using System.Drawing.Imaging;
using System.IO;
using Velberex;
using Velberex.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>
/// The iconography as the programs use it: icon names from the packs, "size;Name:effects" notations rendered through
/// <see cref="CompositeImage"/>, and icons for windows. Runs in this process: none of it needs Initialize.
/// </summary>
public class IconographyTests
{
    /// <summary>A 16x16 opaque red PNG as the "!"-prefixed base64 key of a layer.</summary>
    private static string RedKey()
    {
        using var red = new Bitmap(16, 16, PixelFormat.Format32bppArgb);
        using (var gfx = Graphics.FromImage(red))
            gfx.Clear(Color.Red);
        using var stream = new MemoryStream();
        red.Save(stream, ImageFormat.Png);
        return "!" + Convert.ToBase64String(stream.ToArray());
    }

    [Fact]
    public void IconNameGivesAnImage()
    {
        Image image = IconographyCache.GetImage("Flash");
        Assert.NotNull(image);
        Assert.Equal(new Size(16, 16), image.Size);
        Assert.Equal(new Size(48, 48), IconographyCache.GetImage("Flash", 48, 48).Size);
        Assert.Equal(new Size(8, 8), IconographyCache.GetImage("Flash", 8, 8).Size);
        // The smaller copy leaves the shared 16px image whole.
        Assert.Equal(16, image.Width);
        // SVG text rendered through the cache comes at each size asked for.
        string svg = "<?xml version=\"1.0\"?><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"16\" height=\"16\"><rect width=\"16\" height=\"16\"/></svg>";
        Assert.Equal(new Size(20, 20), IconographyCache.GetRenderedImage(svg, 20, 20, true).Size);
        Assert.Equal(new Size(40, 40), IconographyCache.GetRenderedImage(svg, 40, 40, true).Size);
        // Cached images are shared; one disposed by mistake is rebuilt on the next request.
        IconographyCache.GetImage("Flash").Dispose();
        Assert.Equal(16, IconographyCache.GetImage("Flash").Width);
    }

    [Fact]
    public void NotationRendersAtItsSize()
    {
        using Image image = new CompositeImage("48;PciCard").Render();
        Assert.Equal(new Size(48, 48), image.Size);
        // The path the controls' ImageRefString takes.
        Assert.Equal(new Size(48, 48), ((ImageRef)"48;PciCard").GetImage().Size);
        Assert.Equal(new Size(24, 16), IconographyCache.GetCompositedImage("24,16;PciCard").Size);
    }

    [Fact]
    public void LayerEffectsAreDrawn()
    {
        string red = RedKey();
        using var plain = (Bitmap)new CompositeImage($"32;{red}").Render();
        using var faint = (Bitmap)new CompositeImage($"32;{red}:O.5").Render();
        using var grey = (Bitmap)new CompositeImage($"32;{red}:C0").Render();
        using var clipped = (Bitmap)new CompositeImage($"32;{red}:L50").Render();
        using var quarter = (Bitmap)new CompositeImage($"32;{red}:X100,Y100,S50").Render();

        Assert.Equal(Color.Red.ToArgb(), plain.GetPixel(16, 16).ToArgb());
        Assert.InRange(faint.GetPixel(16, 16).A, 120, 135);
        Color g = grey.GetPixel(16, 16);
        Assert.True(g.A == 255 && g.R == g.G && g.G == g.B, $"not grey: {g}");
        Assert.Equal(0, clipped.GetPixel(8, 16).A);
        Assert.Equal(255, clipped.GetPixel(24, 16).A);
        Assert.Equal(0, quarter.GetPixel(8, 8).A);
        Assert.Equal(255, quarter.GetPixel(24, 24).A);
    }

    [Fact]
    public void ImageBecomesAnIconMonoAccepts()
    {
        using Image image = IconographyCache.GetImage("Shield", 32, 32, false);
        using Icon icon = image.ToIcon();
        Assert.Equal(32, icon.Width);
        using (Bitmap bitmap = icon.ToBitmap())
            Assert.Equal(new Size(32, 32), bitmap.Size);
        using Icon fromNotation = ((ImageRef)"16;Flash").GetIcon();
        Assert.Equal(48, fromNotation.Width);
        using var form = new Form { Icon = fromNotation, ShowInTaskbar = false };
        form.Show();
        form.Close();
    }

    [Fact]
    public void NotationRoundTrips()
    {
        // Nvidia Stock Alerter's header image.
        Assert.Equal("48;PciCard", CompositeImage.Parse("48;PciCard").ToString());
        Assert.Equal("48;PciCard", ((ImageRef)"PciCard").Resize(48).ToString());
    }

    /// <summary>Opens the iconography editor on a notation, lets it fill its lists, and prints what it hands back.</summary>
    public static void OpenEditor(string notation)
    {
        using var editor = new CompositeImageEditorForm(notation);
        editor.Show();
        for (var wait = Stopwatch.StartNew(); wait.ElapsedMilliseconds < 2000; Thread.Sleep(10))
            Application.DoEvents();
        Console.WriteLine(editor.Result);
        Console.WriteLine(editor.ResultWithoutSize);
        editor.Close();
    }

    [Fact]
    public void EditorHandsTheNotationBack()
    {
        string[] lines = Host.Run(Host.NewHome(), typeof(IconographyTests), nameof(OpenEditor), "48;PciCard:O.5;Flash:X50,Y50,S50").Trim().Split('\n');
        Assert.Equal("48;PciCard:O.5;Flash:X50,Y50,S50", lines[0].Trim());
        Assert.Equal("PciCard:O.5;Flash:X50,Y50,S50", lines[1].Trim());
    }

    [Fact]
    public void UnknownNamesDrawNothingAndBadNotationsGiveNoImage()
    {
        Assert.Null(IconographyCache.GetImage("NoSuchIcon"));
        Assert.Null(IconographyCache.GetImage("NoSuchIcon", 8, 8));
        Assert.Null(IconographyCache.GetImage("NoSuchIcon", 48, 48));
        using (var blank = (Bitmap)new CompositeImage("16;NoSuchIcon").Render())
            Assert.Equal(0, blank.GetPixel(8, 8).A);

        Assert.Null(CompositeImage.Parse("PciCard"));
        Assert.Null((CompositeImage)"0;PciCard");
        var bad = new CompositeImage("PciCard;48");
        Assert.Equal(Size.Empty, bad.Size);
        Assert.Null(bad.Render());
        Assert.Equal(Size.Empty, ((ImageRef)"Pci;Card").Size);
    }
}
