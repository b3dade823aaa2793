using System;
using System.Runtime.InteropServices;

/// <summary>
/// The window message that a second start of the program broadcasts to the running one, and the cursor position.
/// </summary>
public static class NativeMessages
{
    public static readonly IntPtr HWND_BROADCAST = 0xFFFF;

    /// <summary>Registered message id ("show yourself", wParam 1010; lParam 2: open the handed-over file).</summary>
    public static readonly int ShowInstanceMessage = OperatingSystem.IsWindows() ? RegisterWindowMessage("WinFi.ShowInstance") : 0;

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern int RegisterWindowMessage(string message);

    [DllImport("user32.dll")]
    public static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

    /// <summary>A screen point in device pixels (POINT).</summary>
    public struct NativePoint
    {
        public int X;

        public int Y;
    }

    /// <summary>The cursor position in device pixels (GetCursorPos).</summary>
    [DllImport("user32.dll", EntryPoint = "GetCursorPos")]
    public static extern bool GetCursorPos(ref NativePoint point);
}
