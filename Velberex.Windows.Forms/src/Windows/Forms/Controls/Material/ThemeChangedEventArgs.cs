/*
 * Carries the new and old theme for a theme change; the Empty instance has both set to null.
 */
using System;
using System.Diagnostics;


namespace Velberex.Windows.Forms.Controls.Material;

[DebuggerDisplay("OldTheme: {OldTheme?.Name}, NewTheme: {NewTheme?.Name}")]
public class ThemeChangedEventArgs(BaseMaterialTheme newRenderer = null, BaseMaterialTheme oldRenderer = null) : EventArgs
{
    public BaseMaterialTheme OldTheme { get; init; } = oldRenderer;

    public BaseMaterialTheme NewTheme { get; init; } = newRenderer;

    public new static readonly ThemeChangedEventArgs Empty = new(null, null);
}
