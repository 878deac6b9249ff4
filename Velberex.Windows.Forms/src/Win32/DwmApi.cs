/*
 * Declares P/Invoke signatures for Desktop Window Manager functions in dwmapi.dll, grouped in a
 * nested class with no managed logic of their own.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;


namespace Velberex.Win32;

/// <summary>
///     DwmApi wrappers.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1060:MovePInvokesToNativeMethodsClass", Justification = "Implementing native to managed wrappers")]
[SuppressMessage("Microsoft.Interoperability", "CA1404:CallGetLastErrorImmediatelyAfterPInvoke", Justification = "Transitional change to minimize code churn")]
[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Justification = "Transitional change to minimize code churn")]
[SuppressMessage("Microsoft.Style", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Matched dwmapi.dll EntryPoints.")]
public static class DwmApi
{
    public class UnsafeNativeMethods
    {
        /// <summary>
        /// Returns an HRESULT; the out bool is marshalled as a 4-byte Win32 BOOL by default.
        /// </summary>
        [DllImport("dwmapi.dll", EntryPoint = "DwmIsCompositionEnabled")]
        public static extern int DwmIsCompositionEnabled(out bool enabled);

        /// <summary>
        /// attrSize gives the byte size of the value behind attrValue, 4 for an int.
        /// </summary>
        [DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute")]
        public static extern int DwmSetWindowAttribute(nint hwnd,
                                                    Constants.DwmWindowAttribute attr,
                                                    ref int attrValue,
                                                    int attrSize);

        /// <summary>
        /// Returns an HRESULT; the margins are passed by reference to the native structure.
        /// </summary>
        [DllImport("dwmapi.dll", EntryPoint = "DwmExtendFrameIntoClientArea")]
        public static extern int DwmExtendFrameIntoClientArea(nint hwnd,
                                                            ref Structures.Margins margins);

        /// <summary>
        /// PreserveSig false turns a failing HRESULT into a thrown exception, so the method returns
        /// void.
        /// </summary>
        [DllImport("dwmapi.dll", EntryPoint = "DwmGetColorizationColor", PreserveSig = false)]
        public static extern void DwmGetColorizationColor(
            out uint ColorizationColor,
            [MarshalAs(UnmanagedType.Bool)] out bool ColorizationOpaqueBlend);

        /// <summary>
        /// An EntryPoint beginning with # imports the export by ordinal rather than by name;
        /// failing HRESULTs again become exceptions.
        /// </summary>
        [DllImport("dwmapi.dll", EntryPoint = "#127", PreserveSig = false)]
        public static extern void DwmGetColorizationParameters(out Structures.DWM_COLORIZATION_PARAMS parameters);

        [DllImport("dwmapi.dll", EntryPoint = "#131", PreserveSig = false)]
        public static extern void DwmSetColorizationParameters(ref Structures.DWM_COLORIZATION_PARAMS parameters, bool unknown);
    }
}
