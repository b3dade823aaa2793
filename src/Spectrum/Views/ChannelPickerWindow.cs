using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;

namespace Spectrum.Views
{
	public sealed partial class ChannelPickerWindow : AcrylicWindowBase, System.Windows.Markup.IComponentConnector
	{
		private bool ready;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static FileOptions state;

		public ChannelPickerWindow()
		{
			InitializeComponent();
			this.Language = System.Windows.Markup.XmlLanguage.GetLanguage(
			System.Threading.Thread.CurrentThread.CurrentCulture.Name);

			this.Loaded += OnLoaded;
		}

		private static string className = StringTable.Get(1626805256);

		private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				SetState(new FileOptions());
				ready = true;
			}
			catch (System.Exception ex)
			{
				WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
			}
		}

		public static FileOptions GetState()
		{
			return state;
		}

		public static void SetState(FileOptions value)
		{
			state = value;
		}

		private void OnConfirmClick(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				if (ready)
				{
					if (modeComboBox.SelectedIndex == 0)
					{
						GetState().Apply(StringTable.Get(1626851504));
					}
					else if (modeComboBox.SelectedIndex == 1)
					{
						GetState().Apply(StringTable.Get(1626851459));
					}
					else if (modeComboBox.SelectedIndex > 1)
					{
						GetState().Apply(StringTable.Get(1626851472));
					}

					Close();
				}
			}
			catch (System.Exception ex)
			{
				WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
			}
		}

		private void OnDismissClick(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				if (ready)
				{
					GetState().Apply(StringTable.Get(1626804649));
					Close();
				}
			}
			catch (System.Exception ex)
			{
				WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
			}
		}

		private void OnModeSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			try
			{
				if (ready)
				{
					if (modeComboBox.SelectedIndex == 0)
					{
						zeroOptionText.Visibility = System.Windows.Visibility.Visible;
						rangeOptionText.Visibility = System.Windows.Visibility.Collapsed;
						oneOptionText.Visibility = System.Windows.Visibility.Collapsed;
					}
					else if (modeComboBox.SelectedIndex == 1)
					{
						zeroOptionText.Visibility = System.Windows.Visibility.Collapsed;
						rangeOptionText.Visibility = System.Windows.Visibility.Collapsed;
						oneOptionText.Visibility = System.Windows.Visibility.Visible;
					}
					else if (modeComboBox.SelectedIndex > 1)
					{
						if (modeComboBox.SelectedIndex == 2)
						{
							GetState().Apply(5);
						}

						if (modeComboBox.SelectedIndex == 3)
						{
							GetState().Apply(7);
						}

						if (modeComboBox.SelectedIndex == 4)
						{
							GetState().Apply(10);
						}

						if (modeComboBox.SelectedIndex == 5)
						{
							GetState().Apply(15);
						}

						if (modeComboBox.SelectedIndex == 6)
						{
							GetState().Apply(30);
						}

						zeroOptionText.Visibility = System.Windows.Visibility.Collapsed;
						rangeOptionText.Visibility = System.Windows.Visibility.Visible;
						oneOptionText.Visibility = System.Windows.Visibility.Collapsed;
					}
				}
			}
			catch (System.Exception ex)
			{
				WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
			}
		}
	}
}
