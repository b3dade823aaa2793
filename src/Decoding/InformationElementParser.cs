/*
 * Turns a sequence of raw information elements into one Settings object holding a typed decoder
 * for each recognised element. ParseElements walks the elements once and switches on each
 * element's number. It wraps the element in the matching decoder and assigns it to that number's
 * Settings field. Extension elements (number 255) are dispatched a second time on their first data
 * byte. Unlisted numbers and extension IDs are skipped without error. Decoders receive the whole
 * element and mostly parse its data on demand, so building Settings does little beyond sorting
 * elements into fields.
 */
using System.Collections.Generic;

public static class InformationElementParser
{
    public static Settings ParseElements(IEnumerable<InformationElements.InformationElement> elements)
    {
        Settings settings = new Settings();
        // Elements are taken in sequence order; when a number appears twice, the later decoder
        // overwrites the earlier one in Settings.
        foreach (InformationElements.InformationElement element in elements)
        {
            // Each case only constructs a decoder, and there is no exception handling here.
            // Anything a decoder constructor throws, such as Country's eager triplet parse, aborts
            // the whole parse.
            switch (element.ItsNumber)
            {
                case 0:
                    settings.ieee80211_ssid = new SsidElements.ieee80211_ssid(element);
                    break;
                case 1:
                    settings.ieee80211_supported_rates = new SupportedRatesElements2.ieee80211_supported_rates(element);
                    break;
                case 3:
                    settings.ieee80211_ds_parameters = new PhyParameters.ieee80211_ds_parameters(element);
                    break;
                case 5:
                    settings.ieee80211_tim = new TrafficIndication.ieee80211_tim(element);
                    break;
                case 7:
                    settings.ieee80211_country = new CountryElements.ieee80211_country(element);
                    break;
                case 11:
                    settings.ieee80211_bssload = new BssLoadElements.ieee80211_bssload(element);
                    break;
                case 33:
                    settings.ieee80211_power_capability = new PowerCapabilities.ieee80211_power_capability(element);
                    break;
                case 42:
                    settings.ieee80211_erp_information = new ErpElements.ieee80211_erp_information(element);
                    break;
                case 45:
                    settings.ieee80211_ht_capabilities = new HtCapabilityTypes.ieee80211_ht_capabilities(element);
                    break;
                case 48:
                    settings.ieee80211_rsne = new RsnElements.ieee80211_rsne(element);
                    break;
                case 50:
                    settings.ieee80211_extended_supported_rates = new SupportedRatesElements.ieee80211_extended_supported_rates(element);
                    break;
                case 54:
                    settings.ieee80211_mobility_domain = new MobilityDomains.ieee80211_mobility_domain(element);
                    break;
                case 61:
                    settings.ieee80211_ht_opearation = new HtOperationTypes.ieee80211_ht_opearation(element);
                    break;
                case 70:
                    settings.ieee80211_rm_enabled_capabilities = new RadioMeasurements.ieee80211_rm_enabled_capabilities(element);
                    break;
                case 127:
                    settings.ieee80211_extended_capabilities = new ElementDecoders.ieee80211_extended_capabilities(element);
                    break;
                case 191:
                    settings.ieee80211_vht_capabilities = new VhtElements.ieee80211_vht_capabilities(element);
                    break;
                case 192:
                    settings.ieee80211_vht_opearation = new VhtOperationElements.ieee80211_vht_opearation(element);
                    break;
                case 255:
                    // An extension element needs at least its extension ID byte; a null or empty
                    // payload is skipped rather than indexed.
                    if (element.ItsData == null || element.ItsData.Length < 1)
                    {
                        break;
                    }
                    // The extension ID is byte 0 of the data. The decoders get the full element,
                    // so they see that byte again at offset 0.
                    switch (WlanHelpers.SliceBytes(element.ItsData, 0, 1)[0])
                    {
                        case 35:
                            settings.ieee80211_he_capabilities = new HeCapabilityTypes.ieee80211_he_capabilities(element);
                            break;
                        case 36:
                            settings.ieee80211_he_opearation = new HeOperationElements.ieee80211_he_opearation(element);
                            break;
                        case 38:
                            settings.ieee80211_mu_edca_parameter_set = new MuEdcaParameters.ieee80211_mu_edca_parameter_set(element);
                            break;
                        case 39:
                            settings.ieee80211_spatial_reuse_parameter_set = new SpatialReuse.ieee80211_spatial_reuse_parameter_set(element);
                            break;
                    }
                    break;
            }
        }
        return settings;
    }

    /// <summary>
    /// Result container with one public field per supported element. A field stays null when its
    /// element was absent or its extension ID was not listed, so consumers must null-check each
    /// one.
    /// </summary>
    public class Settings
    {
        public SsidElements.ieee80211_ssid ieee80211_ssid;
        public SupportedRatesElements2.ieee80211_supported_rates ieee80211_supported_rates;
        public PhyParameters.ieee80211_ds_parameters ieee80211_ds_parameters;
        public TrafficIndication.ieee80211_tim ieee80211_tim;
        public CountryElements.ieee80211_country ieee80211_country;
        public BssLoadElements.ieee80211_bssload ieee80211_bssload;
        public PowerCapabilities.ieee80211_power_capability ieee80211_power_capability;
        public ErpElements.ieee80211_erp_information ieee80211_erp_information;
        public HtCapabilityTypes.ieee80211_ht_capabilities ieee80211_ht_capabilities;
        public RsnElements.ieee80211_rsne ieee80211_rsne;
        public SupportedRatesElements.ieee80211_extended_supported_rates ieee80211_extended_supported_rates;
        public MobilityDomains.ieee80211_mobility_domain ieee80211_mobility_domain;
        public HtOperationTypes.ieee80211_ht_opearation ieee80211_ht_opearation;
        public RadioMeasurements.ieee80211_rm_enabled_capabilities ieee80211_rm_enabled_capabilities;
        public ElementDecoders.ieee80211_extended_capabilities ieee80211_extended_capabilities;
        public VhtElements.ieee80211_vht_capabilities ieee80211_vht_capabilities;
        public VhtOperationElements.ieee80211_vht_opearation ieee80211_vht_opearation;
        public HeCapabilityTypes.ieee80211_he_capabilities ieee80211_he_capabilities;
        public HeOperationElements.ieee80211_he_opearation ieee80211_he_opearation;
        public MuEdcaParameters.ieee80211_mu_edca_parameter_set ieee80211_mu_edca_parameter_set;
        public SpatialReuse.ieee80211_spatial_reuse_parameter_set ieee80211_spatial_reuse_parameter_set;

        public Settings() { }
    }
}
