using System.Collections.Generic;

/// <summary>The true/false texts that the details tree shows for one bit.</summary>
public static class LookupTables
{
    public static Dictionary<bool, string> ActiveText = new Dictionary<bool, string> { { true, "In use" }, { false, "Not in use" } };
    public static Dictionary<bool, string> BitLabels = new Dictionary<bool, string> { { true, "Yes" }, { false, "No" } };
    public static Dictionary<bool, string> BoolLabels = new Dictionary<bool, string> { { true, "Known" }, { false, "Not known" } };
    public static Dictionary<bool, string> BoolNames = new Dictionary<bool, string> { { true, "Set" }, { false, "Not set" } };
    public static Dictionary<bool, string> BoolStateNames = new Dictionary<bool, string> { { true, "Yes" }, { false, "No" } };
    public static Dictionary<bool, string> CapableText = new Dictionary<bool, string> { { true, "Capable" }, { false, "Not capable" } };
    public static Dictionary<bool, string> DualCtsStates = new Dictionary<bool, string> { { true, "Required" }, { false, "Not required" } };
    public static Dictionary<bool, string> EnabledNames = new Dictionary<bool, string> { { true, "Enabled" }, { false, "Disabled" } };
    public static Dictionary<bool, string> EnabledText = new Dictionary<bool, string> { { true, "Enabled" }, { false, "Disabled" } };
    public static Dictionary<bool, string> FlagStates = new Dictionary<bool, string> { { true, "Present" }, { false, "Not present" } };
    public static Dictionary<bool, string> FlagText = new Dictionary<bool, string> { { true, "Enabled" }, { false, "Disabled" } };
    public static Dictionary<bool, string> FlagTextAlt = new Dictionary<bool, string> { { true, "Supported" }, { false, "Not supported" } };
    public static Dictionary<bool, string> KnownStateNames = new Dictionary<bool, string> { { true, "Known" }, { false, "Unknown" } };
    public static Dictionary<bool, string> PcoActiveStates = new Dictionary<bool, string> { { true, "Active" }, { false, "Not active" } };
    public static Dictionary<bool, string> PresentLabels = new Dictionary<bool, string> { { true, "Present" }, { false, "Absent" } };
    public static Dictionary<bool, string> SgiNsymNames = new Dictionary<bool, string> { { true, "NSYM mod 10 = 9" }, { false, "NSYM mod 10 != 9" } };
    public static Dictionary<bool, string> StbcNames = new Dictionary<bool, string> { { true, "All streams use STBC" }, { false, "No STBC" } };
    public static Dictionary<bool, string> SupportedNames = new Dictionary<bool, string> { { true, "Supported" }, { false, "Not supported" } };
    public static Dictionary<bool, string> SupportedText = new Dictionary<bool, string> { { true, "Supported" }, { false, "Not supported" } };
    public static Dictionary<bool, string> TxopPsNames = new Dictionary<bool, string> { { true, "Not allowed" }, { false, "Allowed" } };
    public static Dictionary<bool, string> YesNoLabels = new Dictionary<bool, string> { { true, "Yes" }, { false, "No" } };
    public static Dictionary<bool, string> AdmissionControlStates = new Dictionary<bool, string> { { true, "Admission control required" }, { false, "Admission control not required" } };
    public static Dictionary<bool, string> SupportedLabels = new Dictionary<bool, string> { { true, "Supported" }, { false, "Not supported" } };
    public static Dictionary<bool, string> YesNoStates = new Dictionary<bool, string> { { true, "Yes" }, { false, "No" } };
    public static Dictionary<bool, string> PresenceStates = new Dictionary<bool, string> { { true, "Present" }, { false, "Not present" } };
    public static Dictionary<bool, string> SupportedStates = new Dictionary<bool, string> { { true, "Supported" }, { false, "Not supported" } };
    public static Dictionary<bool, string> ImplementedStates = new Dictionary<bool, string> { { true, "Implemented" }, { false, "Not implemented" } };
    public static Dictionary<bool, string> AllowedStates = new Dictionary<bool, string> { { true, "Allowed" }, { false, "Not allowed" } };
    public static Dictionary<bool, string> InUseStates = new Dictionary<bool, string> { { true, "In use" }, { false, "Not in use" } };
    public static Dictionary<bool, string> DefinedStates = new Dictionary<bool, string> { { true, "Defined" }, { false, "Not defined" } };
}
