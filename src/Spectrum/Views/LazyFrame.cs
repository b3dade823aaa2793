/*
 * Delays creating a frame's page until the frame is visible and on screen, then sets Content from
 * WinFiApp.GetPage using the frame's Tag and LazyUrl. Two events drive the check: Loaded and
 * IsVisibleChanged. After the first successful load, contentLoaded stops the visibility path.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Spectrum.Views
{
    public sealed class LazyFrame : Frame
    {
        public LazyFrame()
        {
            Loaded += OnFrameLoaded;
            IsVisibleChanged += OnFrameVisibleChanged;

        }

        private static string logTag = StringTable.aca(1626852030);

        /// <summary>
        /// The default is string.Empty, and both handlers treat an empty LazyUrl as nothing to
        /// load.
        /// </summary>
        public static readonly DependencyProperty LazyUrlProperty = DependencyProperty.Register(StringTable.aca(1626851987), typeof(String), typeof(LazyFrame), new PropertyMetadata(string.Empty));

        private bool contentLoaded = false;

        private void OnFrameLoaded(object sender, RoutedEventArgs e)
        {
            try
            {

                // This path does not read contentLoaded, so every Loaded event that finds the
                // frame on screen with a URL assigns Content again.
                bool onScreen = ElementVisibility.IsOnScreen(this);
                if (onScreen)
                {
                    bool hasUrl = LazyUrl != string.Empty;
                    if (hasUrl)
                    {
                        // Tag must be set. A null Tag throws here, and the catch logs it without
                        // loading anything.
                        Content = WinFiApp.GetPage(Tag.ToString(), LazyUrl);
                        contentLoaded = true;


                    }

                }
            }
            catch (Exception ex)
            {

                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }

        }
        private void OnFrameVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {


                bool notLoadedYet = !contentLoaded;
                if (notLoadedYet)
                {
                    bool valueChanged = !(e.NewValue == e.OldValue);
                    if (valueChanged)
                    {
                        // Only a boolean new value is acted on, which guards the unboxing on the
                        // next line.
                        bool isBoolean = e.NewValue.GetType() == typeof(Boolean);
                        if (isBoolean)
                        {
                            bool isVisible = (bool)e.NewValue;
                            if (isVisible)
                            {
                                bool onScreen = ElementVisibility.IsOnScreen(this);
                                if (onScreen)
                                {
                                    bool hasUrl = LazyUrl != string.Empty;
                                    if (hasUrl)
                                    {
                                        Content = WinFiApp.GetPage(Tag.ToString(), LazyUrl);
                                        contentLoaded = true;


                                    }

                                }
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {

                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }



        }

        public String LazyUrl
        {
            get { return (String)GetValue(LazyUrlProperty); }
            set { SetValue(LazyUrlProperty, value); }
        }



    }

}
