/*
 * Six watermark kinds, valued 0 to 5; None, being 0, is the enum's default.
 */
namespace Velberex
{
    public enum ToolTipExWatermarkType
    {
        None, Info, Error, Question, Redo, Warning
    }
}
