// Stand-in for SoftActivate's licensing SDK (SoftActivate.Licensing), which no package registry serves.
// It holds only the members that WinFi calls, does no network I/O and always refuses:
// no key is ever valid, no licence client is ever valid, and activation only ever fails.
using System;
using System.Threading.Tasks;

namespace SoftActivate.Licensing
{
    public enum LicenseKeyEncoding { Base32X }

    public enum LicenseKeyFieldType { Integer, String, Date14 }

    public enum TIME_VALIDATION_METHOD { PreferInternetTime }

    public enum LICENSE_STATUS { Valid, InvalidActivationKey, InvalidHardwareId, Expired }

    public delegate void LicensingCompleteEventHandler();

    public delegate void LicensingExceptionEventHandler(Exception ex);

    /// <summary>Describes the layout of a licence key.</summary>
    public class LicenseTemplate
    {
        public int NumberOfGroups { get; set; }
        public int CharactersPerGroup { get; set; }
        public int DataSize { get; set; }
        public int SignatureSize { get; set; }
        public int ValidationDataSize { get; set; }
        public LicenseKeyEncoding Encoding { get; set; }
        public string GroupSeparator { get; set; }

        public void SetPublicKeyCertificate(string certificate) { }

        public void AddDataField(string name, LicenseKeyFieldType type, int bits, int offset) { }

        public void AddValidationField(string name, LicenseKeyFieldType type, int bits, int offset) { }
    }

    /// <summary>Checks a licence key offline; this stand-in accepts none.</summary>
    public class KeyValidator
    {
        public KeyValidator(LicenseTemplate template) { }

        public void SetKey(string key) { }

        public void SetValidationData(string field, string value) { }

        public bool IsKeyValid() => false;

        public byte[] QueryValidationData(string field) => Array.Empty<byte>();

        public DateTime QueryDateKeyData(string field) => DateTime.MinValue;

        public int QueryIntKeyData(string field) => 0;
    }

    /// <summary>Checks or acquires a licence; this stand-in refuses every licence.</summary>
    public class LicensingClient
    {
        public LicensingClient(LicenseTemplate template, string licenseKey, byte[] validationData, string hardwareId, string activationKey)
        {
            ActivationKey = activationKey;
            HardwareId = hardwareId;
        }

        public LicensingClient(string serviceUrl, LicenseTemplate template, string licenseKey, byte[] validationData, int productId)
        {
            HardwareId = KeyHelper.GetCurrentHardwareId();
        }

        public TIME_VALIDATION_METHOD TimeValidationMethod { get; set; }

        public LICENSE_STATUS LicenseStatus => LICENSE_STATUS.InvalidActivationKey;

        public DateTime LicenseExpirationDate => DateTime.MinValue;

        public string ActivationKey { get; }

        public string HardwareId { get; }

        public event LicensingCompleteEventHandler OnLicensingComplete;

        public event LicensingExceptionEventHandler OnLicensingException;

        public bool IsLicenseValid() => false;

        /// <summary>Reports, asynchronously, that the licence server refused the activation.</summary>
        public void BeginAcquireLicense()
        {
            Task.Run(() => OnLicensingException?.Invoke(new Exception("The licensing server refused the activation.")));
        }
    }

    public static class KeyHelper
    {
        /// <summary>A stable id of this computer.</summary>
        public static string GetCurrentHardwareId()
        {
            uint hash = 2166136261;
            foreach (char c in Environment.MachineName + Environment.UserName)
            {
                hash = (hash ^ c) * 16777619;
            }
            return hash.ToString("X8");
        }

        public static bool DetectClockManipulation(DateTime date) => false;
    }
}
