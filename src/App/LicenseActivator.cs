/*
 * Decides the application's activation level from a license file in the app data folder and turns
 * that level into the FeatureFlags array. CheckActivation is the entry point. It sets
 * licenseFilePath and loads the XML through EnsureLicenseDocument. It then either trusts a cached
 * status and checks again in the background via Task.Run, or validates at once through
 * ValidateLicense or ValidateOfflineKey. Those two methods use SoftActivate's LicensingClient with
 * key templates from CreateOfflineTemplate and CreateOnlineTemplate, report progress through
 * WinFiApp.Report.Status, and write accepted values back via SetValue and SaveLicenseDocument. All
 * state is static, so every caller and every background task shares the XML document, the flags
 * and the level.
 */
using SoftActivate.Licensing;
using Spectrum.Views;
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;

/// <summary>
/// Apart from the empty constructor and the nested delegate type, every member is static.
/// </summary>
public sealed class LicenseActivator
{
    public LicenseActivator()
    {
    }

    /// <summary>
    /// These status fields are written by CheckActivation and the two validation methods, and each
    /// is read and written only through its matching pair of methods named with a trailing 2 below.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static bool isProcessing;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static bool isValidating;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static bool isStored;

    /// <summary>
    /// Set to local DateTime.Now at the start of every ValidateLicense and ValidateOfflineKey call,
    /// before any input check.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static DateTime lastCheckTime;

    /// <summary>
    /// CheckActivation and ValidateLicense set only 0, 1 or 2 here. ValidateOfflineKey can store
    /// any value of the key's integer field, and ApplyFeatureFlags treats anything other than 1 or
    /// 2 like 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static int activationLevel;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static bool isKeyStored;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static bool isLicenseValid;

    /// <summary>
    /// Set by ValidateOfflineKey to whether the key was accepted, and to false on empty input or an
    /// exception.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static bool isValidationDone;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static DateTime storedExpiry;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static bool isTrialMode;

    /// <summary>
    /// Assigned only in CheckActivation, and EnsureLicenseDocument and SaveLicenseDocument read it,
    /// so CheckActivation must run before them.
    /// </summary>
    private static string licenseFilePath;

    private static string logSource = StringTable.aca(1626809877);

    /// <summary>
    /// In-memory copy of the license file that every accessor pair such as UserName reads and
    /// edits; changes reach disk only when SaveLicenseDocument is called.
    /// </summary>
    private static XmlDocument licenseDocument;
    /// <summary>
    /// Wraps a parameterless method so that CheckActivation, StartBackgroundValidation and
    /// StartOfflineValidation can run it on the thread pool through Task.Run.
    /// </summary>
    public delegate void AsyncAction();

    /// <summary>
    /// Seventeen feature switches whose initial value matches the level-0 pattern in
    /// ApplyFeatureFlags, with only indices 1 and 16 enabled. ApplyFeatureFlags and CheckActivation
    /// replace the whole array rather than editing single entries.
    /// </summary>
    public static bool[] FeatureFlags = new bool[] { false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true };

    /// <summary>
    /// Each name ending in 2 is a plain getter/setter overload pair over one static field.
    /// </summary>
    public static bool IsProcessing2()
    {
        return isProcessing;
    }

    public static void IsProcessing2(bool value)
    {
        isProcessing = value;
    }

    public static bool IsValidating2()
    {
        return isValidating;
    }

    public static void IsValidating2(bool value)
    {
        isValidating = value;
    }

    public static bool IsStored2()
    {
        return isStored;
    }

    public static void IsStored2(bool value)
    {
        isStored = value;
    }

    public static System.DateTime LastCheckTime2()
    {
        return lastCheckTime;
    }

    public static void LastCheckTime2(System.DateTime value)
    {
        lastCheckTime = value;
    }

    public static int ActivationLevel2()
    {
        return activationLevel;
    }

    public static void ActivationLevel2(int value)
    {
        activationLevel = value;
    }

    public static bool IsKeyStored2()
    {
        return isKeyStored;
    }

    public static void IsKeyStored2(bool value)
    {
        isKeyStored = value;
    }

    public static bool IsLicenseValid2()
    {
        return isLicenseValid;
    }

    public static void IsLicenseValid2(bool value)
    {
        isLicenseValid = value;
    }

    public static bool IsValidationDone2()
    {
        return isValidationDone;
    }

    public static void IsValidationDone2(bool value)
    {
        isValidationDone = value;
    }

    public static System.DateTime StoredExpiry2()
    {
        return storedExpiry;
    }

    public static void StoredExpiry2(System.DateTime value)
    {
        storedExpiry = value;
    }

    public static bool IsTrialMode2()
    {
        return isTrialMode;
    }

    public static void IsTrialMode2(bool value)
    {
        isTrialMode = value;
    }

    /// <summary>
    /// These six string pairs map to child elements of the license XML. The getter returns the
    /// element text, or null when the element or document is missing, and the setter creates the
    /// element if needed. UserName and UserEmail use the same keys as the validation fields in
    /// CreateOnlineTemplate.
    /// </summary>
    public static string UserName()
    {
        string value = GetValue(StringTable.aca(1626809975));
        return value;
    }

    public static void UserName(string value)
    {
        SetValue(StringTable.aca(1626809975), value);
    }

    public static string UserEmail()
    {
        string value = GetValue(StringTable.aca(1626809924));
        return value;
    }

    public static void UserEmail(string value)
    {
        SetValue(StringTable.aca(1626809924), value);
    }

    public static string ActivationKey()
    {
        string value = GetValue(StringTable.aca(1626809936));
        return value;
    }

    public static void ActivationKey(string value)
    {
        SetValue(StringTable.aca(1626809936), value);
    }

    public static string ProductId()
    {
        string value = GetValue(StringTable.aca(1626810019));
        return value;
    }

    public static void ProductId(string value)
    {
        SetValue(StringTable.aca(1626810019), value);
    }

    public static string HardwareId()
    {
        string value = GetValue(StringTable.aca(1626810039));
        return value;
    }

    public static void HardwareId(string value)
    {
        SetValue(StringTable.aca(1626810039), value);
    }

    public static string StoredStatus()
    {
        string value = GetValue(StringTable.aca(1626810000));
        return value;
    }

    public static void StoredStatus(string value)
    {
        SetValue(StringTable.aca(1626810000), value);
    }

    private static void OnAsyncCompleted(IAsyncResult result)
    {
    }

    /// <summary>
    /// Sets the activation level from the license file. Any exception is logged and the method
    /// returns, keeping whatever level and flags were set before the failure.
    /// </summary>
    public static void CheckActivation()
    {
        try
        {
            // The path is stored in licenseFilePath first, because EnsureLicenseDocument and
            // SaveLicenseDocument read it from there.
            string filePath = Path.Combine(WinFiApp.GetDataFolder(), StringTable.aca(1626810356));
            licenseFilePath = filePath;
            // With no license file the app runs at level 0. This path returns early and skips
            // ApplyFeatureFlags, so it resets FeatureFlags itself; it is also the only place that
            // sets IsStored2 to true.
            if (!File.Exists(filePath))
            {
                WinFiApp.Report.Status = StringTable.aca(1626810086);
                IsProcessing2(false);
                ActivationLevel2(0);
                IsStored2(true);
                FeatureFlags = new[] { false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true };
                return;
            }
            IsProcessing2(true);
            EnsureLicenseDocument();
            string activationKey = ActivationKey();
            // Both branches have the same shape: a recognised stored status is trusted at once and
            // checked later, while any other status forces a synchronous check. They differ in the
            // check used, which is ValidateLicense here and ValidateOfflineKey with user name and
            // email in the else branch.
            if (activationKey == StringTable.aca(1626810059))
            {
                string status = StoredStatus();
                // The stored status is the text ValidateOfflineKey writes from the activation
                // level. The first recognised value maps to level 1 and the second to level 2, so
                // features unlock before the check finishes.
                if (status == StringTable.aca(1626849227) || status == StringTable.aca(1626813758))
                {
                    WinFiApp.Report.Status = StringTable.aca(1626861967);
                    if (status == StringTable.aca(1626849227))
                    {
                        ActivationLevel2(1);
                    }
                    else if (status == StringTable.aca(1626813758))
                    {
                        ActivationLevel2(2);
                    }
                    // The background ValidateLicense result is not awaited, and it neither changes
                    // ActivationLevel2 nor calls ApplyFeatureFlags, so the cached level stays in
                    // force.
                    StartBackgroundValidation();
                }
                else
                {
                    string productId = ProductId();
                    string hardwareId = HardwareId();
                    // A passing ValidateLicense grants level 2 and marks the key as stored, and a
                    // failing one drops to level 0.
                    if (ValidateLicense(activationKey, hardwareId, productId))
                    {
                        ActivationLevel2(2);
                        IsKeyStored2(true);
                    }
                    else
                    {
                        ActivationLevel2(0);
                        IsKeyStored2(false);
                    }
                }
            }
            else
            {
                string status = StoredStatus();
                if (status == StringTable.aca(1626849227) || status == StringTable.aca(1626813758))
                {
                    WinFiApp.Report.Status = StringTable.aca(1626861967);
                    if (status == StringTable.aca(1626849227))
                    {
                        ActivationLevel2(1);
                    }
                    else if (status == StringTable.aca(1626813758))
                    {
                        ActivationLevel2(2);
                    }
                    // Unlike the task in the other branch, RunOfflineValidation can change
                    // ActivationLevel2, rerun ApplyFeatureFlags and rewrite the stored status.
                    AsyncAction action = new AsyncAction(RunOfflineValidation);
                    System.Threading.Tasks.Task.Run(() => action());
                }
                else
                {
                    string productId = ProductId();
                    string hardwareId = HardwareId();
                    // The synchronous check sets ActivationLevel2 itself and saves the file when
                    // the key is accepted; its return value is not used here.
                    ValidateOfflineKey(UserName(), UserEmail(), activationKey, hardwareId, productId);
                }
            }
            // Runs right after any background task starts, so the flags reflect the level known
            // now, not the task's later result.
            ApplyFeatureFlags();
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Full key layout used by ValidateOfflineKey. Six groups of five Base32X characters give 30 ×
    /// 5 = 150 bits, which matches DataSize 22 plus SignatureSize 128.
    /// </summary>
    public static SoftActivate.Licensing.LicenseTemplate CreateOnlineTemplate()
    {
        SoftActivate.Licensing.LicenseTemplate template = new SoftActivate.Licensing.LicenseTemplate();
        template.NumberOfGroups = 6;
        template.CharactersPerGroup = 5;
        template.Encoding = SoftActivate.Licensing.LicenseKeyEncoding.Base32X;
        template.GroupSeparator = StringTable.aca(1626851165);
        template.DataSize = 22;
        template.SignatureSize = 128;
        template.ValidationDataSize = 1600;
        template.SetPublicKeyCertificate(StringTable.aca(1626809647));
        // The data bits are split into an 8-bit integer at offset 0 and a 14-bit Date14 at offset
        // 8, so 8 + 14 fills the 22 bits. The integer can hold 0 to 255 and later becomes the
        // activation level.
        template.AddDataField(StringTable.aca(1626809704), SoftActivate.Licensing.LicenseKeyFieldType.Integer, 8, 0);
        template.AddDataField(StringTable.aca(1626809720), SoftActivate.Licensing.LicenseKeyFieldType.Date14, 14, 8);
        // The two 800-bit string fields at offsets 0 and 800 fill the 1600-bit ValidationDataSize,
        // and ValidateOfflineKey supplies both before calling IsKeyValid.
        template.AddValidationField(StringTable.aca(1626809975), SoftActivate.Licensing.LicenseKeyFieldType.String, 800, 0);
        template.AddValidationField(StringTable.aca(1626809924), SoftActivate.Licensing.LicenseKeyFieldType.String, 800, 800);
        return template;
    }

    /// <summary>
    /// Same key shape and certificate as CreateOnlineTemplate, but with only the 8-bit integer
    /// field and no validation fields. ValidateLicense uses this layout and passes no user name or
    /// email.
    /// </summary>
    public static SoftActivate.Licensing.LicenseTemplate CreateOfflineTemplate()
    {
        SoftActivate.Licensing.LicenseTemplate template = new SoftActivate.Licensing.LicenseTemplate();
        template.NumberOfGroups = 6;
        template.CharactersPerGroup = 5;
        template.Encoding = SoftActivate.Licensing.LicenseKeyEncoding.Base32X;
        template.GroupSeparator = StringTable.aca(1626851165);
        template.DataSize = 22;
        template.SignatureSize = 128;
        template.ValidationDataSize = 1600;
        template.SetPublicKeyCertificate(StringTable.aca(1626809647));
        template.AddDataField(StringTable.aca(1626809704), SoftActivate.Licensing.LicenseKeyFieldType.Integer, 8, 0);
        return template;
    }

    /// <summary>
    /// Always discards the current document and rebuilds it: it loads the file when it exists, then
    /// adds the root element if the lookup finds none. On a load error the exception is logged and
    /// the new document stays empty, so getters return null.
    /// </summary>
    public static void EnsureLicenseDocument()
    {
        try
        {
            licenseDocument = new XmlDocument();
            if (File.Exists(licenseFilePath))
            {
                licenseDocument.Load(licenseFilePath);
            }
            if (licenseDocument.SelectSingleNode(string.Format(StringTable.aca(1626809679), StringTable.aca(1626809688))) == null)
            {
                licenseDocument.AppendChild(licenseDocument.CreateElement(StringTable.aca(1626809688)));
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Creates the folder first so a save into a new data folder succeeds. Failures are logged and
    /// not rethrown, so callers cannot tell whether the file was written.
    /// </summary>
    public static void SaveLicenseDocument()
    {
        try
        {
            string directory = Path.GetDirectoryName(licenseFilePath);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            licenseDocument.Save(licenseFilePath);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Returns null when no document is loaded, when no element matches, or when the lookup throws.
    /// Callers such as ValidateLicense treat null like an empty value.
    /// </summary>
    private static string GetValue(string key)
    {
        try
        {
            if (licenseDocument != null)
            {
                // The XPath comes from one StringTable pattern formatted with the root name and
                // the key. SetValue builds the same expression, so reads and writes address the
                // same element.
                XmlNode node = licenseDocument.SelectSingleNode(string.Format(StringTable.aca(1626809686), StringTable.aca(1626809688), key));
                if (node == null)
                {
                    return null;
                }
                return node.InnerText;
            }
        }
        catch
        {
        }
        return null;
    }

    /// <summary>
    /// Updates only the in-memory document, so callers must call SaveLicenseDocument to persist. On
    /// an error the exception is logged and the value is dropped.
    /// </summary>
    private static void SetValue(string key, string value)
    {
        try
        {
            // Creates the document when a setter runs before CheckActivation has loaded it.
            if (licenseDocument == null)
            {
                EnsureLicenseDocument();
            }
            XmlNode node = licenseDocument.SelectSingleNode(string.Format(StringTable.aca(1626809686), StringTable.aca(1626809688), key));
            if (node != null)
            {
                node.InnerText = value;
            }
            else
            {
                // The new element has no namespace and is appended under the root node, found with
                // the same pattern EnsureLicenseDocument uses.
                node = licenseDocument.CreateNode(XmlNodeType.Element, key, null);
                node.InnerText = value;
                licenseDocument.DocumentElement.SelectSingleNode(String.Format(StringTable.aca(1626809679), StringTable.aca(1626809688))).AppendChild(node);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Maps the level to one of three 17-entry patterns. Level 1 enables indices 1–6, 8, 10, 11 and
    /// 16, and level 2 enables all 17. Any other level, including negative values or values above
    /// 2, gets only indices 1 and 16.
    /// </summary>
    public static void ApplyFeatureFlags()
    {
        try
        {
            if (ActivationLevel2() == 1)
            {
                FeatureFlags = new[] { false, true, true, true, true, true, true, false, true, false, true, true, false, false, false, false, true };
            }
            else if (ActivationLevel2() == 2)
            {
                FeatureFlags = new[] { true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true };
            }
            else
            {
                FeatureFlags = new[] { false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true };
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Starts RunBackgroundValidation on the thread pool and returns at once; the result is
    /// discarded and exceptions are caught inside ValidateLicense.
    /// </summary>
    public static void StartBackgroundValidation()
    {
        AsyncAction action = new AsyncAction(RunBackgroundValidation);
        System.Threading.Tasks.Task.Run(() => action());
    }

    private static void RunBackgroundValidation()
    {
        // Checks the values the document holds at the moment the task runs.
        ValidateLicense(ActivationKey(), HardwareId(), ProductId());
    }

    /// <summary>
    /// Checks a key against hardware and product id using the offline template and no validation
    /// data. IsValidating2 is false on entry and true on exit, even after a logged exception, so it
    /// marks a finished check.
    /// </summary>
    public static bool ValidateLicense(string activationKey, string hardwareId, string productId)
    {
        IsValidating2(false);
        IsStored2(false);
        LastCheckTime2(DateTime.Now);
        IsLicenseValid2(false);
        try
        {
            // A null or empty argument skips the licensing client and only sets the failure
            // status.
            if (!string.IsNullOrEmpty(activationKey) && !string.IsNullOrEmpty(hardwareId) && !string.IsNullOrEmpty(productId))
            {
                DateTime expiration = default(DateTime);
                byte[] validationData = null;
                SoftActivate.Licensing.LicensingClient client = new SoftActivate.Licensing.LicensingClient(CreateOfflineTemplate(), activationKey, validationData, hardwareId, productId);
                client.TimeValidationMethod = SoftActivate.Licensing.TIME_VALIDATION_METHOD.PreferInternetTime;
                bool notExpired = false;
                bool licenseValid = client.IsLicenseValid();

                if (licenseValid)
                {
                    expiration = client.LicenseExpirationDate;
                    // The expiry is compared with local time, and only a strictly later date
                    // counts as not expired.
                    if (expiration > System.DateTime.Now)
                    {
                        notExpired = true;
                    }
                    // Shows 1 plus the whole days left, truncated: an expiry 10 days 5 hours after
                    // UtcNow gives Days 10 and a shown 11.
                    WinFiApp.Report.Status = string.Format(StringTable.aca(1626809767), 1 + (expiration - DateTime.UtcNow).Days);
                }
                else
                {
                    WinFiApp.Report.Status = StringTable.aca(1626809759);

                    // Adds a reason to the generic failure text. For Expired it appends the expiry
                    // as month, day and year joined by StringTable separators.
                    SoftActivate.Licensing.LICENSE_STATUS licenseStatus = client.LicenseStatus;
                    switch (licenseStatus)
                    {
                        case SoftActivate.Licensing.LICENSE_STATUS.Expired:
                            StatusReport report = WinFiApp.Report;
                            report.Status += StringTable.aca(1626809828) + client.LicenseExpirationDate.Month + StringTable.aca(1626847199) + client.LicenseExpirationDate.Day + StringTable.aca(1626847199) + client.LicenseExpirationDate.Year + StringTable.aca(1626846780);
                            break;
                        case SoftActivate.Licensing.LICENSE_STATUS.InvalidActivationKey:
                            WinFiApp.Report.Status = WinFiApp.Report.Status + StringTable.aca(1626809801);
                            break;
                        case SoftActivate.Licensing.LICENSE_STATUS.InvalidHardwareId:
                            WinFiApp.Report.Status = WinFiApp.Report.Status + StringTable.aca(1626809814);
                            break;
                        default:
                            WinFiApp.Report.Status = WinFiApp.Report.Status + StringTable.aca(1626809394);
                            break;
                    }
                }
                // Saves only for a valid, unexpired key, and only when a value differs from the
                // document, so repeat checks with stored values do not rewrite the file.
                if (notExpired)
                {
                    bool changed = ActivationKey() != activationKey || HardwareId() != hardwareId || ProductId() != productId;
                    if (changed)
                    {
                        ActivationKey(activationKey);
                        HardwareId(hardwareId);
                        ProductId(productId);
                        SaveLicenseDocument();
                    }
                    // Even a valid, unexpired key fails if KeyHelper reports clock manipulation;
                    // IsLicenseValid2 then stays false and the status is replaced.
                    bool clockManipulated = SoftActivate.Licensing.KeyHelper.DetectClockManipulation(expiration);
                    if (clockManipulated)
                    {
                        WinFiApp.Report.Status = StringTable.aca(1626809371);
                    }
                    else
                    {
                        IsLicenseValid2(true);
                    }
                }
            }
            else
            {
                WinFiApp.Report.Status = StringTable.aca(1626809759);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }
        IsValidating2(true);
        return IsLicenseValid2();
    }

    /// <summary>
    /// Same pattern as StartBackgroundValidation, but it runs RunOfflineValidation.
    /// </summary>
    public static void StartOfflineValidation()
    {
        AsyncAction action = new AsyncAction(RunOfflineValidation);
        System.Threading.Tasks.Task.Run(() => action());
    }

    private static void RunOfflineValidation()
    {
        // All five inputs come from the document, so this can succeed only after an earlier
        // ValidateOfflineKey stored them.
        ValidateOfflineKey(UserName(), UserEmail(), ActivationKey(), HardwareId(), ProductId());
    }

    /// <summary>
    /// Validates a key bound to a user name and email, sets ActivationLevel2 from the key data,
    /// reapplies the flags and saves all inputs when the key is accepted. The return value equals
    /// what is stored in IsValidationDone2.
    /// </summary>
    public static bool ValidateOfflineKey(string userName, string userEmail, string activationKey, string hardwareId, string productId)
    {
        IsValidating2(false);
        IsStored2(false);
        LastCheckTime2(DateTime.Now);
        bool isValid = false;
        try
        {
            // Every one of the five arguments must be non-empty; otherwise the level becomes 0 and
            // nothing is written.
            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(userEmail) && !string.IsNullOrEmpty(activationKey) && !string.IsNullOrEmpty(hardwareId) && !string.IsNullOrEmpty(productId))
            {
                SoftActivate.Licensing.LicenseTemplate template = CreateOnlineTemplate();
                SoftActivate.Licensing.KeyValidator validator = new SoftActivate.Licensing.KeyValidator(template);
                bool keyValid = false;
                // Validator exceptions are swallowed, which leaves keyValid false so the client
                // gets null validation data.
                try
                {
                    validator.SetKey(activationKey);
                    validator.SetValidationData(StringTable.aca(1626809975), userName);
                    validator.SetValidationData(StringTable.aca(1626809924), userEmail);
                    if (validator.IsKeyValid())
                    {
                        keyValid = true;
                    }
                }
                catch (Exception)
                {
                }
                byte[] validationData = null;
                if (keyValid)
                {
                    // Validation data goes to LicensingClient only after the key passes IsKeyValid
                    // with the given name and email.
                    validationData = validator.QueryValidationData(null);
                }
                SoftActivate.Licensing.LicensingClient client = new SoftActivate.Licensing.LicensingClient(template, activationKey, validationData, hardwareId, productId);
                client.TimeValidationMethod = SoftActivate.Licensing.TIME_VALIDATION_METHOD.PreferInternetTime;

                bool licenseValid = client.IsLicenseValid();
                if (licenseValid)
                {
                    isValid = true;
                    // The expiry comes from the key's own date field, not from the client. A past
                    // date keeps isValid true but sets level 0, so the values are still saved with
                    // a zero status.
                    DateTime keyExpiry = validator.QueryDateKeyData(StringTable.aca(1626809720));
                    if (keyExpiry < System.DateTime.Now)
                    {
                        ActivationLevel2(0);
                    }
                    else
                    {
                        // An unexpired date is accepted only when its year is 2040, and any other
                        // year fails with the status text used for clock manipulation. For
                        // example, a future date in 2039 gives level 0 and isValid false.
                        if (keyExpiry.Year != 2040)
                        {
                            isValid = false;
                            WinFiApp.Report.Status = StringTable.aca(1626809371);
                            ActivationLevel2(0);
                        }
                        else
                        {
                            // This is the only place the level comes from the key, namely its
                            // 8-bit integer field with values 0 to 255.
                            ActivationLevel2(validator.QueryIntKeyData(StringTable.aca(1626809704)));
                        }
                    }
                    // Reapplying the flags here means an accepted key updates features even when
                    // this method runs as a background task.
                    ApplyFeatureFlags();
                    if (ActivationLevel2() > 0)
                    {
                        WinFiApp.Report.Status = string.Format(StringTable.aca(1626850415), userName);
                    }
                    else
                    {
                        WinFiApp.Report.Status = StringTable.aca(1626809471);
                    }
                }
                else
                {
                    WinFiApp.Report.Status = StringTable.aca(1626809759);
                    SoftActivate.Licensing.LICENSE_STATUS licenseStatus = client.LicenseStatus;
                    switch (licenseStatus)
                    {
                        case SoftActivate.Licensing.LICENSE_STATUS.Expired:
                            StatusReport report = WinFiApp.Report;
                            report.Status += StringTable.aca(1626809828) + client.LicenseExpirationDate.Month + StringTable.aca(1626847199) + client.LicenseExpirationDate.Day + StringTable.aca(1626847199) + client.LicenseExpirationDate.Year + StringTable.aca(1626846780);
                            break;
                        case SoftActivate.Licensing.LICENSE_STATUS.InvalidActivationKey:
                            WinFiApp.Report.Status = WinFiApp.Report.Status + StringTable.aca(1626809801);
                            break;
                        case SoftActivate.Licensing.LICENSE_STATUS.InvalidHardwareId:
                            WinFiApp.Report.Status = WinFiApp.Report.Status + StringTable.aca(1626809814);
                            break;
                        default:
                            WinFiApp.Report.Status = WinFiApp.Report.Status + StringTable.aca(1626809394);
                            break;
                    }
                }
                IsValidationDone2(isValid);
                if (isValid)
                {
                    // StoredStatus gets the level as text, which is the value CheckActivation
                    // compares on the next start.
                    StoredStatus(ActivationLevel2().ToString());
                    UserName(userName);
                    UserEmail(userEmail);
                    ActivationKey(activationKey);
                    HardwareId(hardwareId);
                    ProductId(productId);
                    SaveLicenseDocument();
                }
            }
            else
            {
                ActivationLevel2(0);
                IsValidationDone2(false);
                WinFiApp.Report.Status = StringTable.aca(1626809759);
            }
        }
        catch (Exception ex)
        {
            ActivationLevel2(0);
            IsValidationDone2(false);
            WinFiApp.Report.Status = StringTable.aca(1626809759);
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            IsValidating2(true);
            return false;
        }
        IsValidating2(true);
        return isValid;
    }
}
