using System;

namespace WinFi.WLAN
{
    /// <summary>WLAN_CONNECTION_MODE: how a connection picks its profile.</summary>
    public enum WlanConnectionMode
    {
        Profile = 0,
        TemporaryProfile = 1,
        DiscoverySecure = 2,
        DiscoveryUnsecure = 3,
        Auto = 4,
        Invalid = 5
    }
}

/// <summary>WLAN_CONNECTION_PARAMETERS flags.</summary>
[Flags]
public enum WlanConnectionFlags : uint
{
    None = 0,
    HiddenNetwork = 1,
    AdhocJoinOnly = 2,
    IgnorePrivacyBit = 4,
    EapolPassthrough = 8
}

/// <summary>WLAN_PROFILE_INFO flags.</summary>
[Flags]
public enum WlanProfileFlags : uint
{
    None = 0,
    GroupPolicy = 1,
    User = 2
}

/// <summary>ACCENT_STATE of the accent policy that SetWindowCompositionAttribute applies.</summary>
public enum AccentState
{
    Disabled = 0,
    Gradient = 1,
    TransparentGradient = 2,
    BlurBehind = 3,
    AcrylicBlurBehind = 4,
    InvalidState = 5
}

/// <summary>WINDOWCOMPOSITIONATTRIB values used here.</summary>
public enum CompositionAttribute
{
    AccentPolicy = 19
}
