using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace Spectrum.Views
{
	public sealed partial class SshConfigPage : System.Windows.Controls.Page, System.Windows.Markup.IComponentConnector
	{

		private bool ready;

		private WifiProviderModel provider;

		private WinFi.Provider.SSH_Config sshConfig;

		private System.Threading.Thread connectThread = null;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static SshConfigPage.StatusCallback statusChanged;

		private bool loggedIn = false;

		private Renci.SshNet.SshClient sshClient;

		private Renci.SshNet.ShellStream shellStream;

		private bool passwordSent = false;

		private System.Text.StringBuilder shellOutput = new System.Text.StringBuilder();

		public SshConfigPage(WifiProviderModel provider, WinFi.Provider.SSH_Config config)
		{
			InitializeComponent();
			this.Language = System.Windows.Markup.XmlLanguage.GetLanguage(
			System.Threading.Thread.CurrentThread.CurrentCulture.Name);

			this.provider = provider;
			sshConfig = config;
			this.Loaded += OnLoaded;
		}

		private static string className = StringTable.Get(1626798730);

		private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				if (sshConfig == null)
				{
					if (provider != null)
					{
						if (((object)provider as CaptureProviderBase).SSHConfig != null)
						{
							sshConfig = ((object)provider as CaptureProviderBase).SSHConfig;
						}
					}
					else
					{
						sshConfig = new WinFi.Provider.SSH_Config()
						{
							AutoDetected = false, 
							Guid = System.Guid.NewGuid().ToString(), 
							Name = StringTable.Get(1626798835), 
							Description = StringTable.Get(1626798810), 
							IP = string.Empty, 
							Port = IconCatalog.DefaultSshPort, 
							User = string.Empty, 
							Password = string.Empty, 
							Channels = IconCatalog.WifiChannels, 
							ChannelStayTime = 100, 
							SshCommand_SetMonitorMode = IconCatalog.Text14, 
							SshCommand_ChangeChannel = IconCatalog.Text15, 
							SshCommand_StartCapture = IconCatalog.Text16, 
							SshCommand_StopCapture = IconCatalog.Text17
						};
					}
				}

				if (sshConfig != null)
				{
					if (sshConfig.Ruckus)
					{
						titleLabel.Content = StringTable.Get(1626798397);
						modeLabel.Content = StringTable.Get(1626798355);
						ruckusGrid.Visibility = System.Windows.Visibility.Collapsed;
					}
					else
					{
						if (sshConfig.Description == StringTable.Get(1626798810))
						{
							titleLabel.Content = sshConfig.Description;
						}
						else
						{
							titleLabel.Content = StringTable.Get(1626798461);
						}

						modeLabel.Content = StringTable.Get(1626798425);
						ruckusGrid.Visibility = System.Windows.Visibility.Visible;
					}

					nameTextBox.Text = sshConfig.Name;
					descriptionTextBox.Text = sshConfig.Description;
					ipTextBox.Text = sshConfig.IP;
					portTextBox.Text = sshConfig.Port.ToString();
					userTextBox.Text = sshConfig.User;
					passwordBox.Password = sshConfig.Password;
					setMonitorCommandTextBox.Text = sshConfig.SshCommand_SetMonitorMode;
					changeChannelCommandTextBox.Text = sshConfig.SshCommand_ChangeChannel;
					channelsTextBox.Text = string.Join(StringTable.Get(1626857024), sshConfig.Channels);
					startCaptureCommandTextBox.Text = sshConfig.SshCommand_StartCapture;
					stopCaptureCommandTextBox.Text = sshConfig.SshCommand_StopCapture;
				}

				if (LicenseActivator.ActivationLevel2() == 2)
				{
					modeLabel.Visibility = System.Windows.Visibility.Visible;

					if (sshConfig.Ruckus)
					{
						statusLabel.Content = StringTable.Get(1626798506);
					}
					else
					{
						statusLabel.Content = StringTable.Get(1626798531);
					}

					statusLabel.Visibility = System.Windows.Visibility.Visible;
					extraPanel.Visibility = System.Windows.Visibility.Visible;
				}
			}
			catch (System.Exception ex)
			{
				WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
			}

			ready = true;
		}

		private void OnRefreshClick(object sender, System.Windows.RoutedEventArgs e)
		{
			if (ready)
			{
				try
				{
					if (MainMenuPage.Instance != null)
					{
						MainMenuPage.Instance.NavigateTo(9, null, null);
					}
				}
				catch (System.Exception ex)
				{
					WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
				}
			}
		}

		private void OnSaveClick(object sender, System.Windows.RoutedEventArgs e)
		{
			if (ready)
			{
				try
				{
					if (sshConfig != null)
					{
						if (provider != null)
						{
							foreach (WinFi.Provider.SSH_Config config in
							WinFiApp.GetSettingsHost().GetSettings().SSHConfigs)
							{
								if (config.Guid == provider.Guid)
								{
									config.Guid = config.Guid;
									CopyFieldsTo(config);
									config.ChannelStayTime = config.ChannelStayTime;
									config.AutoDetected = false;
									WinFiApp.GetSettingsHost().SaveSettings();
									WinFiApp.GetViewState().Refresh();

									if (MainMenuPage.Instance != null)
									{
										MainMenuPage.Instance.NavigateTo(9, null, null);
									}
									
									break;
								}
							}
						}
						else
						{
							CopyFieldsTo(sshConfig);
							WinFiApp.GetSettingsHost().GetSettings().SSHConfigs.Add(sshConfig);
							WinFiApp.GetSettingsHost().SaveSettings();
							WinFiApp.GetViewState().Refresh();

							if (MainMenuPage.Instance != null)
							{
								MainMenuPage.Instance.NavigateTo(9, null, null);
							}
						}
					}
				}
				catch (System.Exception ex)
				{
					WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
				}
			}
		}

		/// <summary>Copies what the page's boxes say into a device's configuration.</summary>
		private void CopyFieldsTo(WinFi.Provider.SSH_Config config)
		{
			config.Name = nameTextBox.Text;
			config.Description = descriptionTextBox.Text;
			config.IP = ipTextBox.Text;
			config.Port = System.Convert.ToInt32(portTextBox.Text.ToString());
			config.User = userTextBox.Text;
			config.Password = passwordBox.Password;
			config.Channels = channelsTextBox.Text.Split(',').Select(int.Parse).ToList();
			config.SshCommand_ChangeChannel = changeChannelCommandTextBox.Text;
			config.SshCommand_SetMonitorMode = setMonitorCommandTextBox.Text;
			config.SshCommand_StartCapture = startCaptureCommandTextBox.Text;
			config.SshCommand_StopCapture = stopCaptureCommandTextBox.Text;
		}

		private void OnConnectClick(object sender, System.Windows.RoutedEventArgs e)
		{
			if (ready)
			{
				this.StartConnectionTest();
			}
		}

		private void OnPortPreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
		{
			if (ready)
			{
				try
				{
					
					Regex regex = new Regex(
					
					StringTable.Get(1626804438));

					e.Handled = regex.IsMatch(e.Text);
				}
				catch (System.Exception ex)
				{
					WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
				}
			}
		}

		public static void AddStatusHandler(SshConfigPage.StatusCallback handler)
		{
				SshConfigPage.StatusCallback current = statusChanged;
				SshConfigPage.StatusCallback previous;

				do
				{
					previous = current;
					
					SshConfigPage.StatusCallback combined = (SshConfigPage.StatusCallback)System.Delegate.Combine(previous, handler);

					current = System.Threading.Interlocked.CompareExchange(ref statusChanged, combined, previous);
				}
				while (current != previous);
		}

		public static void RemoveStatusHandler(SshConfigPage.StatusCallback handler)
		{
				SshConfigPage.StatusCallback current = statusChanged;
				SshConfigPage.StatusCallback previous;

				do
				{
					previous = current;
					
					SshConfigPage.StatusCallback remaining =
					(SshConfigPage.StatusCallback)System.Delegate.Remove(previous, handler);

					current = System.Threading.Interlocked.CompareExchange(ref statusChanged, remaining, previous);
				}
				while (current != previous);
		}

		private void StartConnectionTest()
		{
			try
			{
				StartSpinner();
				connectButton.IsEnabled = false;
				saveButton.IsEnabled = false;
				AddStatusHandler(new SshConfigPage.StatusCallback(this.OnStatus));

				if (IsEmpty(portTextBox.Text))
				{
					statusChanged?.Invoke(StringTable.Get(1626806163), StringTable.Get(1626798205));
				}
				else
				{
					sshConfig.IP = ipTextBox.Text;
					sshConfig.Port = System.Convert.ToInt32(portTextBox.Text.ToString());
					sshConfig.User = userTextBox.Text;
					sshConfig.Password = passwordBox.Password;

					if (IsEmpty(sshConfig.IP))
					{
						statusChanged?.Invoke(StringTable.Get(1626806163), StringTable.Get(1626798175));
					}
					else if (IsValidAddress(sshConfig.IP))
					{
						if (connectThread != null && connectThread.IsAlive)
						{
							connectThread.Interrupt();
						}
						
						connectThread = new System.Threading.Thread(this.RunConnectionTest);
						connectThread.Start();
					}
					else
					{
						statusChanged?.Invoke(StringTable.Get(1626806163), StringTable.Get(1626798270));
					}
				}
			}
			catch (System.Exception ex)
			{
				WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
				RemoveStatusHandler(new SshConfigPage.StatusCallback(this.OnStatus));
				StopSpinner();
				connectButton.IsEnabled = saveButton.IsEnabled = true;
			}
		}

		private void OnStatus(string status, string message)
		{
			SshConfigPage.StatusUpdate update = new SshConfigPage.StatusUpdate();
			update.owner = this;
			update.status = status;
			update.message = message;
			RemoveStatusHandler(new SshConfigPage.StatusCallback(this.OnStatus));
			
			System.Windows.Application.Current.
			Dispatcher.BeginInvoke(new System.Action(update.Apply));
		}

		private void RunConnectionTest()
		{
			try
			{
				if (IsReachable(sshConfig.IP))
				{
					if (sshConfig.Ruckus)
					{
						this.ConnectRuckusShell();
					}
					else if (IconCatalog.TryConnect(sshConfig))
					{
						statusChanged?.Invoke(StringTable.Get(1626798231), StringTable.Get(1626805897));
					}
					else
					{
						statusChanged?.Invoke(StringTable.Get(1626806163), StringTable.Get(1626798322));
					}
				}
				else
				{
					statusChanged?.Invoke(StringTable.Get(1626806163), StringTable.Get(1626799934));
				}
			}
			catch (System.Exception ex)
			{
				WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
			}
		}

		private void ConnectRuckusShell()
		{
			try
			{
				loggedIn = false;
				passwordSent = false;
				shellOutput = new System.Text.StringBuilder();

				if (sshClient != null && sshClient.IsConnected)
				{
					sshClient.Disconnect();
				}

				sshClient = new Renci.SshNet.SshClient(
				sshConfig.IP, sshConfig.Port, sshConfig.User, sshConfig.Password);

				sshClient.KeepAliveInterval = new System.TimeSpan(0, 0, 30);
				
				sshClient.ConnectionInfo.Encoding = System.Text.Encoding.GetEncoding(
				
				StringTable.Get(1626799895));

				sshClient.Connect();
				
				shellStream = sshClient.CreateShellStream(
				StringTable.Get(1626845378), 
				80, 
				24, 
				800, 
				600, 
				1024);

				shellStream.DataReceived -= OnShellDataReceived;
				shellStream.DataReceived += OnShellDataReceived;
			}
			catch (System.Exception ex)
			{
				WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
				
				statusChanged?.Invoke(StringTable.Get(1626799974), ex.Message.ToString());
			}
		}

		private void OnShellDataReceived(object sender, Renci.SshNet.Common.ShellDataEventArgs e)
		{
			try
			{
				if (e.Data != null)
				{
					string text = System.Text.Encoding.GetEncoding(

					StringTable.Get(1626799895)).GetString(

					e.Data, 
					0, 
					e.Data.Length);

					shellOutput.Append(text);

					if (shellOutput.Length > 0)
					{
						if (shellOutput.ToString().Contains(StringTable.Get(1626845393)))
						{
							shellStream.DataReceived -= OnShellDataReceived;
							
							statusChanged?.Invoke(StringTable.Get(1626799974), StringTable.Get(1626799950));
						}
						else if (!loggedIn)
						{
							if (shellOutput.ToString().Contains(StringTable.Get(1626800037)))
							{
								shellStream.DataReceived -= OnShellDataReceived;
								
								statusChanged?.Invoke(StringTable.Get(1626799974), StringTable.Get(1626800011));
							}

							if (shellOutput.ToString().Contains(StringTable.Get(1626847029)) && !passwordSent)
							{
								shellOutput = new System.Text.StringBuilder();
								shellStream.WriteLine(sshConfig.User);
							}

							if (shellOutput.ToString().Contains(StringTable.Get(1626846982)))
							{
								passwordSent = true;
								shellOutput = new System.Text.StringBuilder();
								shellStream.WriteLine(sshConfig.Password);
							}

							if (shellOutput.ToString().Contains(StringTable.Get(1626845378)))
							{
								shellStream.DataReceived -= OnShellDataReceived;
								
								statusChanged?.Invoke(StringTable.Get(1626798231), StringTable.Get(1626805897));
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		private bool IsEmpty(string value)
		{
			return string.IsNullOrEmpty(value);
		}

		private bool IsValidAddress(string address)
		{
			return HostReachability.ResolvesToIPv4(address);
		}

		private bool IsReachable(string address)
		{
			return HostReachability.PingHost(address);
		}

		private void StartSpinner()
		{
			try
			{
				System.Windows.Media.Animation.Storyboard storyboard =
				(System.Windows.Media.Animation.Storyboard)FindResource(

				StringTable.Get(1626849322));

				storyboard.Begin(this, true);
			}
			catch (System.Exception ex)
			{
				WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
			}
		}

		private void StopSpinner()
		{
			try
			{
				System.Windows.Media.Animation.Storyboard storyboard =
				(System.Windows.Media.Animation.Storyboard)FindResource(

				StringTable.Get(1626849322));

				storyboard.Stop(this);
			}
			catch (System.Exception ex)
			{
				WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
			}
		}

		private sealed partial class StatusUpdate
		{
			public SshConfigPage owner;

			public string status;

			public string message;

			public void Apply()
			{
				owner.StopSpinner();
				owner.connectButton.IsEnabled = owner.saveButton.IsEnabled = true;
				owner.statusLabel.Content = message;
				owner.statusLabel.Visibility = System.Windows.Visibility.Visible;
			}
		}

		public delegate void StatusCallback(string status, string message);
	}
}
