/*
 * Captures the Windows Forms environment when constructed: one ScreenInformation per screen, the
 * input language layout, keyboard layout ID, UI culture names and visual-style settings.
 * DisplaysToString condenses the screen list into a single line for reports. ScreenInformation
 * copies a screen's name, bounds, working area, colour depth and primary flag.
 */
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Velberex.Exceptions.Information;

public class WindowsEnvironmentExceptionInformation : EnvironmentExceptionInformation
{
    public List<ScreenInformation> Displays { get; init; } = new List<ScreenInformation>();

    public WindowsEnvironmentExceptionInformation()
    {
        foreach( Screen screen in Screen.AllScreens )
            Displays.Add( new ScreenInformation(screen) );

        this.InputLanguage = Application.CurrentInputLanguage.LayoutName;
        this.KeyboardLayoutId = CultureInfo.CurrentUICulture.KeyboardLayoutId;
        // Joins four names of the current UI culture; for example en-US with an English display
        // language gives English (United States) (English (United States); English (United
        // States); en-US).
        this.UiCulture = $"{CultureInfo.CurrentUICulture.EnglishName} ({CultureInfo.CurrentUICulture.NativeName}; {CultureInfo.CurrentUICulture.DisplayName}; {CultureInfo.CurrentUICulture.Name})";
        this.VisualStyles = Application.RenderWithVisualStyles;
        this.VisualStyleState = Application.VisualStyleState;
    }

    public string InputLanguage { get; init; }

    public string UiCulture { get; init; }

    public int KeyboardLayoutId { get; init; }

    public bool VisualStyles { get; init; }

    public VisualStyleState VisualStyleState { get; init; }

    /// <summary>
    /// Writes name: width x height x bits per pixel for each display. The working area is added in
    /// parentheses only when it differs from the bounds, a star marks the primary display, and
    /// commas go only between entries. For example: DISPLAY1: 1920x1080x32 (1920x1040)*, DISPLAY2:
    /// 1280x1024x32. An empty list gives an empty string.
    /// </summary>
    public string DisplaysToString()
    {
        var sb = new StringBuilder(256);

        for( var i = 0; i < this.Displays.Count; i++ )
        {
            ScreenInformation info = this.Displays[ i ];

            sb.Append( info.DeviceName );
            sb.Append( ": " );
            sb.Append( info.Bounds.Width );
            sb.Append( 'x' );
            sb.Append( info.Bounds.Height );
            sb.Append( 'x' );
            sb.Append( info.BitsPerPixel );

            if( !info.Bounds.Equals( info.WorkingArea ) )
            {
                sb.Append( ' ' );
                sb.Append( '(' );
                sb.Append( info.WorkingArea.Width );
                sb.Append( 'x' );
                sb.Append( info.WorkingArea.Height );
                sb.Append( ')' );
            }

            if( info.IsPrimary )
                sb.Append( '*' );

            if( i < this.Displays.Count - 1 )
                sb.Append( ", " );
        }

        return sb.ToString();
    }
}

[DebuggerDisplay("{DeviceName} @ {Bounds}")]
public class ScreenInformation
{
    public ScreenInformation( Screen screen )
    {
        // Backslashes and dots are stripped from the raw device name before Capitalize is applied.
        this.DeviceName = screen.DeviceName.Replace( "\\", "" ).Replace( ".", "" ).Capitalize();
        this.Bounds = screen.Bounds;
        this.BitsPerPixel = screen.BitsPerPixel;
        this.IsPrimary = screen.Primary;
        this.WorkingArea = screen.WorkingArea;
    }

    public string DeviceName { get; init; }

    [System.ComponentModel.DefaultValue(false)]
    public bool IsPrimary { get; init; }

    public Rectangle Bounds { get; init; }
    public Rectangle WorkingArea { get; init; }
    public int BitsPerPixel { get; init; }
}
