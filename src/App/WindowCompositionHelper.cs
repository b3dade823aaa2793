using System;
using System.Runtime.InteropServices;

public enum BlurMode
{
    None,
    Blur,
    Acrylic
}

/// <summary>
/// Blur or acrylic behind a window through the DWM accent policy (SetWindowCompositionAttribute).
/// </summary>
public static class WindowCompositionHelper
{
    [DllImport("user32.dll")]
    private static extern int SetWindowCompositionAttribute(IntPtr hwnd, ref CallbackContext data);

    public static bool ApplyBlurEffect(IntPtr hwnd, BlurMode mode)
    {
        return ApplyBlurEffect(hwnd, mode, 0);
    }

    /// <summary>Applies the effect; gradientColor is the acrylic tint as AABBGGRR. False where the system refuses it.</summary>
    public static bool ApplyBlurEffect(IntPtr hwnd, BlurMode mode, uint gradientColor)
    {
        NotificationRecord accent = new NotificationRecord
        {
            Payload = mode == BlurMode.Acrylic ? AccentState.AcrylicBlurBehind : mode == BlurMode.Blur ? AccentState.BlurBehind : AccentState.Disabled,
            Flags = gradientColor
        };
        int size = Marshal.SizeOf(accent);
        IntPtr accentPointer = Marshal.AllocHGlobal(size);
        try
        {
            Marshal.StructureToPtr(accent, accentPointer, false);
            CallbackContext data = new CallbackContext
            {
                Handler = CompositionAttribute.AccentPolicy,
                ContextPointer = accentPointer,
                Status = size
            };
            return SetWindowCompositionAttribute(hwnd, ref data) != 0;
        }
        catch (Exception)
        {
            return false;
        }
        finally
        {
            Marshal.FreeHGlobal(accentPointer);
        }
    }
}
