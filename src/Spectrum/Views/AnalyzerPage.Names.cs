using System.Windows.Controls;

namespace Spectrum.Views
{
    /// <summary>
    /// The filter panel's expanders, threshold combos and check boxes keep their original element names (the code
    /// compares Name and the header toggles' Tag with them); these are their readable names.
    /// </summary>
    public sealed partial class AnalyzerPage
    {
        private Expander ExpanderBands => gcf;
        private Expander ExpanderSecurity => gcg;
        private ComboBox ExcellentStartBox => gcl;
        private ComboBox GoodStartBox => gco;
        private ComboBox GoodEndBox => gcp;
        private ComboBox ChannelComboA => gcs;
        private ComboBox ChannelComboB => gct;
        private ComboBox PoorStartBox => gcw;
        private Expander ExpanderFlags => gcx;
        private CheckBox ExcellentRssiCheck => gcy;
        private CheckBox GoodRssiCheck => gcz;
        private CheckBox HiddenCheck => gda;
        private CheckBox PoorRssiCheck => gdb;
        private Expander ExpanderRssi => gdc;
        private CheckBox ExcellentRssiCheck2 => gdd;
        private CheckBox GoodRssiCheck2 => gde;
        private CheckBox WeakRssiCheck => gdf;
        private CheckBox PoorRssiCheck2 => gdg;
        private Expander ExpanderSnr => gdh;
        private CheckBox ExcellentSignalCheck => gdi;
        private CheckBox GoodSignalCheck => gdj;
        private CheckBox WeakSignalCheck => gdk;
        private CheckBox PoorSignalCheck => gdl;
        private Expander ExpanderSignal => gdm;
        private CheckBox ExcellentChannelUtilizationCheck => gdn;
        private CheckBox GoodChannelUtilizationCheck => gdo;
        private CheckBox WeakChannelUtilizationCheck => gdp;
        private CheckBox PoorChannelUtilizationCheck => gdq;
        private Expander ExpanderUtil => gdr;
        private Expander ExpanderProfiles => gds;
        private CheckBox Band24Check => gdt;
        private CheckBox Band5Check => gdu;
        private CheckBox Band6Check => gdv;
        private CheckBox BandOtherCheck => gdw;
        private Expander ExpanderNetworks => gdx;
        private Expander ExpanderListA => gdz;
        private Expander ExpanderListB => geb;
        private Expander ChannelExpander => ged;
        private Expander ChannelWidthExpander => gef;
        private Expander ExpanderListE => geh;
        private Expander AccessPointsExpander => gej;
    }
}
