using System;
using System.Windows;
using System.Windows.Controls;
using WinFi.helper;

namespace Spectrum.Views
{
    /// <summary>
    /// The Spectrum tab (/frameworks/AnalyzerFramework/controls/SpectrumView): the 2D spectrum (SpectrumView2) or
    /// the 3D spectrum (SpectrumView) of the grid's networks, as Graphs.Spectrum.is3D says, with the spectrum
    /// settings above it.
    /// </summary>
    public sealed partial class SpectrumSettingsPage : Page
    {
        private static string logSource = "SpectrumSettingsPage";

        private static SpectrumSettingsPage instance;

        private SpectrumView spectrum3D;
        private SpectrumView2 spectrum2D;
        private bool settingsLoaded;

        public SpectrumSettingsPage()
        {
            InitializeComponent();
            instance = this;
            LoadSettings();
            ShowGraph();
            IsVisibleChanged += OnVisibleChanged;
        }

        /// <summary>Whether the spectrum is on screen.</summary>
        public static bool IsGraphVisible()
        {
            return instance != null && instance.IsVisible;
        }

        /// <summary>Redraws the spectrum shown; force rebuilds it whole, else it is redrawn only when visible.</summary>
        public static void RequestRefresh(bool force)
        {
            try
            {
                if (instance == null)
                {
                    return;
                }
                if (instance.spectrum3D != null && instance.GraphHost.Children.Contains(instance.spectrum3D))
                {
                    if (force)
                    {
                        instance.spectrum3D.ResetSpectrum(true);
                    }
                    else
                    {
                        instance.spectrum3D.RefreshView();
                    }
                }
                else if (instance.spectrum2D != null && (force || IsGraphVisible()))
                {
                    instance.spectrum2D.DrawSpectrum(force);
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>The selected network changed: redraw its colours.</summary>
        public static void RefreshGraphs()
        {
            RequestRefresh(false);
        }

        private void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                RequestRefresh(true);
            }
        }

        /// <summary>Hosts the view that Graphs.Spectrum.is3D asks for, creating it the first time.</summary>
        private void ShowGraph()
        {
            UserControl view;
            if (WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum.is3D)
            {
                view = spectrum3D ?? (spectrum3D = new SpectrumView());
            }
            else
            {
                view = spectrum2D ?? (spectrum2D = new SpectrumView2());
            }
            if (!GraphHost.Children.Contains(view))
            {
                GraphHost.Children.Clear();
                GraphHost.Children.Add(view);
            }
        }

        private void LoadSettings()
        {
            SpectrumGraphSettings settings = WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum;
            ViewComboBox.SelectedIndex = settings.is3D ? 1 : 0;
            SignalComboBox.SelectedIndex = settings.SignalType;
            CaptionComboBox.SelectedIndex = settings.CaptionType;
            AutoHideCheckBox.IsChecked = settings.AutoHideUNIIs;
            CoChannelCheckBox.IsChecked = settings.Caption_CoChannels;
            OverlappingCheckBox.IsChecked = settings.Caption_OverlappingChannels;
            OthersCheckBox.IsChecked = settings.Caption_Others;
            settingsLoaded = true;
        }

        /// <summary>Stores the spectrum settings chosen above the graph, then shows and redraws the graph.</summary>
        private void OnSettingsChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!settingsLoaded)
                {
                    return;
                }
                SpectrumGraphSettings settings = WinFiApp.GetSettingsHost().GetSettings().Graphs.Spectrum;
                settings.is3D = ViewComboBox.SelectedIndex == 1;
                settings.SignalType = Math.Max(SignalComboBox.SelectedIndex, 0);
                settings.CaptionType = Math.Max(CaptionComboBox.SelectedIndex, 0);
                settings.AutoHideUNIIs = AutoHideCheckBox.IsChecked == true;
                settings.Caption_CoChannels = CoChannelCheckBox.IsChecked == true;
                settings.Caption_OverlappingChannels = OverlappingCheckBox.IsChecked == true;
                settings.Caption_Others = OthersCheckBox.IsChecked == true;
                ShowGraph();
                RequestRefresh(true);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
    }
}
