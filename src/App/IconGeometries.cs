/// <summary>
/// Path markup of the program's icons (tabs, tray, providers).
/// </summary>
public static class IconGeometries
{
    public static string wifi = "M8,15 A1.5,1.5 0 1 1 8,12 A1.5,1.5 0 1 1 8,15 Z M3.5,9.5 A6.5,6.5 0 0 1 12.5,9.5 L11.1,10.9 A4.5,4.5 0 0 0 4.9,10.9 Z M0.5,6.5 A10.5,10.5 0 0 1 15.5,6.5 L14.1,7.9 A8.5,8.5 0 0 0 1.9,7.9 Z";

    public static string antenna = "M7,6 L9,6 L9,16 L7,16 Z M8,1 A3,3 0 1 1 8,7 A3,3 0 1 1 8,1 Z M2,0 L3.4,1.4 A6,6 0 0 0 3.4,9.6 L2,11 A8,8 0 0 1 2,0 Z M14,0 A8,8 0 0 1 14,11 L12.6,9.6 A6,6 0 0 0 12.6,1.4 Z";

    public static string Spectrum = "M0,16 L4,4 L8,4 L12,16 Z M10,16 L14,8 L20,8 L24,16 Z";

    public static string dashoard = "M8,2 A7,7 0 0 1 15,9 L13,9 A5,5 0 0 0 3,9 L1,9 A7,7 0 0 1 8,2 Z M7,9 L11,4 L9,10 Z M0,12 L16,12 L16,14 L0,14 Z";

    public static string SSIDs = "M0,1 L16,1 L16,4 L0,4 Z M0,6.5 L16,6.5 L16,9.5 L0,9.5 Z M0,12 L16,12 L16,15 L0,15 Z";

    public static string DHCP = "M1,1 L15,1 L15,6 L1,6 Z M1,10 L15,10 L15,15 L1,15 Z M7,6 L9,6 L9,10 L7,10 Z";

    public static string Toolbox = "M0,5 L16,5 L16,15 L0,15 Z M5,2 L11,2 L11,5 L9.5,5 L9.5,3.5 L6.5,3.5 L6.5,5 L5,5 Z";

    public static string Analyzer = "M0,16 L3,10 L6,12 L10,4 L13,8 L16,2 L22,2 L22,16 Z";

    public static string Debug = "M5,4 L11,4 L13,7 L13,12 A5,4 0 0 1 3,12 L3,7 Z M0,8 L3,8 L3,9 L0,9 Z M13,8 L16,8 L16,9 L13,9 Z";

    // Capture providers (IconCatalog): adapter, SSH device, detected SSH device, remote capture, file.
    public static string PrimaryPath = "M0,6 A11,11 0 0 1 22,6 L20,8 A8,8 0 0 0 2,8 Z M4,10 A7,7 0 0 1 18,10 L16,12 A4,4 0 0 0 6,12 Z M11,14 A2.5,2.5 0 1 1 11,19 A2.5,2.5 0 1 1 11,14 Z";

    public static string SecondaryPath = "M0,11 L20,11 L20,18 L0,18 Z M3,13 L5,13 L5,15 L3,15 Z M7,13 L9,13 L9,15 L7,15 Z M4,2 L5.5,2 L5.5,11 L4,11 Z M14.5,2 L16,2 L16,11 L14.5,11 Z";

    public static string TertiaryPath = "M0,18 L32,18 L32,30 L0,30 Z M4,22 L8,22 L8,26 L4,26 Z M11,22 L15,22 L15,26 L11,26 Z M24,0 L26,6 L32,6 L27,10 L29,16 L24,12 L19,16 L21,10 L16,6 L22,6 Z";

    public static string QuaternaryPath = "M0,14 L24,14 L24,22 L0,22 Z M3,17 L6,17 L6,19 L3,19 Z M11,0 L13,0 L13,14 L11,14 Z M5,2 A10,10 0 0 0 5,12 L6.5,10.5 A8,8 0 0 1 6.5,3.5 Z M19,2 A10,10 0 0 1 19,12 L17.5,10.5 A8,8 0 0 0 17.5,3.5 Z";

    public static string QuinaryPath = "M3,0 L15,0 L21,6 L21,24 L3,24 Z M15,0 L15,6 L21,6 Z M6,10 L18,10 L18,12 L6,12 Z M6,15 L18,15 L18,17 L6,17 Z";

    // A capture file being played, and the list's "open file" entry (capture-source model).
    public static string CaptureFilePath = "M3,0 L13,0 L19,6 L19,22 L3,22 Z M13,0 L13,6 L19,6 Z M6,12 L9,9 L12,13 L14,11 L16,14 L16,16 L6,16 Z";

    public static string OpenFilePath = "M0,4 L7,4 L9,6 L18,6 L18,8 L4,8 L0,18 Z M4,9 L20,9 L16,18 L0,18 Z";

    // A new SSH device (SshConfigWindow).
    public static string SshDevicePath = "M0,10 L18,10 L18,17 L0,17 Z M3,12 L5,12 L5,14 L3,14 Z M12,0 L14,0 L14,3 L17,3 L17,5 L14,5 L14,8 L12,8 L12,5 L9,5 L9,3 L12,3 Z";
}
