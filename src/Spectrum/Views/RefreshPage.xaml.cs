/*
 * Code-behind for a page that lets the user trigger or pause update checks on the shared session
 * and pick the update interval stored in settings. It binds to WinFiApp.Session and registers
 * callbacks for the not-found, failed and checked results. Each callback stops the rotation
 * animation that the buttons start. The ready flag is set only after Loaded restores the interval,
 * and it gates every handler, so results and selection changes that arrive earlier are ignored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Spectrum.Views
{
	public sealed partial class RefreshPage : System.Windows.Controls.Page
	{
		public RefreshPage()
		{
			InitializeComponent();

			// Makes bindings on this page format values with the current thread culture rather
			// than the default XAML language.
			this.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
			this.DataContext = WinFiApp.Session;
			Loaded += OnLoaded;
			WinFiApp.Session.AddUpdateNotFound(OnUpdateNotFound);
			WinFiApp.Session.AddUpdateFailed(HandleUpdateResult);
			WinFiApp.Session.AddUpdateChecked(HandleUpdateResult);
		}

		private static string logTag = "zbl";

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// Runs before ready is set, so the SelectionChanged raised by this assignment does
				// not write the value back to settings.
				intervalComboBox.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().UpdateInterval;
			}
			catch (Exception ex)
			{
				 WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
			}

			ready = true;
		}

		private    void HandleUpdateResult()
		{
			try
			{
				if (ready == true)
				{
					StopAnimation();
				}
			}
			catch (Exception ex)
			{
				 WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
			}
		}

		private    void HandleUpdateResult(bool hasAccess)
		{
			if (ready == true)
			{
				StopAnimation();
				if (hasAccess == false)
				{
					// BeginInvoke queues the label update on the application dispatcher and
					// returns at once, so the label changes later on the UI thread.
					Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(ShowNoAccess));
				}
			}
		}

		private void OnUpdateNotFound()
		{
			try
			{
				if (ready == true)
				{
					StopAnimation();
				}
			}
			catch (Exception ex)
			{
				 WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
			}
		}

		private void RefreshButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (ready == true)
				{
					StartAnimation();
					WinFiApp.Session.StartUpdateCheck();
				}
			}
			catch (Exception ex)
			{
				 WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
			}
		}

		private void PauseButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (ready == true)
				{
					StartAnimation();
					WinFiApp.Session.CheckForUpdatesInBackground(true);
				}
			}
			catch (Exception ex)
			{
				 WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
			}
		}

		private void IntervalComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				if (ready == true)
				{
					WinFiApp.GetSettingsHost().GetSettings().UpdateInterval = intervalComboBox.SelectedIndex;
				}
			}
			catch (Exception ex)
			{
				 WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
			}
		}

		#region Animation functions

		private void StartAnimation()
		{
			try
			{
				var storyboard = (Storyboard)FindResource("StoryboardRotation");
				// Begun as controllable, with this page as owner, which lets StopAnimation halt it
				// through Stop(this).
				storyboard.Begin(this, true);
			}
			catch (Exception ex)
			{
				 WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
			}
		}

		private void StopAnimation()
		{
			try
			{
				var storyboard = (Storyboard)FindResource("StoryboardRotation");
				storyboard.Stop(this);
			}
			catch (Exception ex)
			{
				 WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
			}
		}

		#endregion
		private    void ShowNoAccess()
		{
			statusLabel.Content = "No access permissions";
		}
		private    bool ready = false;
	}
}
