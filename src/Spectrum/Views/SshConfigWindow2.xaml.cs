/*
 * Edits an SSH connection configuration in a WPF window that is opened for either a network record
 * or an SSH config object. On load, the source config is wrapped in a new ConnectionSettingsModel
 * held in a static field, and the text boxes are filled from it. Save and Test write the box
 * values back into that session's SSH config. Save then closes the window, while Test tries a
 * connection and reports the outcome in a dialog. Every handler waits on isReady, which is set
 * only after loading succeeds.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinFi;
using WinFi.Provider;

namespace Spectrum.Views;

public sealed partial class SshConfigWindow2 : ConfigWindowBase
{
	private static string logSource = "WinFi";

	/// <summary>
	/// Becomes true only after OnLoaded has filled every box without throwing. If loading fails,
	/// Save, Test, Cancel and the port filter all do nothing, so even Cancel cannot close the
	/// window.
	/// </summary>
	private bool isReady = false;

	/// <summary>
	/// Static, so all instances share one session: opening another window replaces the session that
	/// an earlier window reads and writes.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private static ConnectionSettingsModel currentSession = null;

	private NetworkRecord parentModel = null;

	private SSH_Config connection = null;

	public SshConfigWindow2(NetworkRecord parent_ViewModel)
	{
		InitializeComponent();
		base.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
		parentModel = parent_ViewModel;
		base.Loaded += OnLoaded;
	}

	public SshConfigWindow2(SSH_Config object_Connection)
	{
		InitializeComponent();
		base.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
		connection = object_Connection;
		base.Loaded += OnLoaded;
	}

	private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
	{
		try
		{
			ConnectionSettingsModel session = new ConnectionSettingsModel();
			session.SetLabel("SIP_SSH-View_Start");
			// GetSourceConfig yields null when neither constructor source gives a config. Any
			// exception in the reads below is logged and isReady stays false.
			session.SetSshConfig(GetSourceConfig());
			SetCurrentSession(session);
			nameBox.Text = GetCurrentSession().GetSshConfig().Name;
			descriptionBox.Text = GetCurrentSession().GetSshConfig().Description;
			ipBox.Text = GetCurrentSession().GetSshConfig().IP;
			portBox.Text = GetCurrentSession().GetSshConfig().Port.ToString();
			userBox.Text = GetCurrentSession().GetSshConfig().User;
			passwordBox.Text = GetCurrentSession().GetSshConfig().Password;
			isReady = true;
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
		}
	}

	private SSH_Config GetSourceConfig()
	{
		SSH_Config result;
		try
		{
			// Each constructor sets only one of these two fields, so just one branch applies. The
			// record is cast with 'as', so a record that is not an SshCaptureProvider makes the
			// member access throw; that is logged and null is returned.
			if (parentModel != null)
			{
				return ((object)parentModel as SshCaptureProvider).SSHConfig;
			}
			if (connection != null)
			{
				return connection;
			}
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
		}
		result = null;
		return result;
	}

	public static ConnectionSettingsModel GetCurrentSession()
	{
		return currentSession;
	}

	public static void SetCurrentSession(ConnectionSettingsModel session)
	{
		currentSession = session;
	}

	private void OnSaveClick(object sender, RoutedEventArgs routedEventArgs)
	{
		if (!isReady)
		{
			return;
		}
		try
		{
			GetCurrentSession().SetLabel("SIP_SSH-View_Save");
			GetCurrentSession().GetSshConfig().Name = nameBox.Text;
			GetCurrentSession().GetSshConfig().Description = descriptionBox.Text;
			GetCurrentSession().GetSshConfig().IP = ipBox.Text;
			// Convert.ToInt32 throws on an empty box or on digits beyond int range (e.g.
			// "99999999999"). The exception is logged, the window stays open, and Name,
			// Description and IP have already been written.
			GetCurrentSession().GetSshConfig().Port = Convert.ToInt32(portBox.Text.ToString());
			GetCurrentSession().GetSshConfig().User = userBox.Text;
			GetCurrentSession().GetSshConfig().Password = passwordBox.Text;
			Close();
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
		}
	}

	private void OnCancelClick(object sender, RoutedEventArgs routedEventArgs)
	{
		try
		{
			if (isReady)
			{
				Close();
			}
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
		}
	}

	private void OnTestClick(object sender, RoutedEventArgs routedEventArgs)
	{
		try
		{
			if (!isReady)
			{
				return;
			}
			if (TestConnection())
			{
				System.Windows.Window window = new MessageDialog(DialogStyle.Information, StringTable.Get(1626806197), StringTable.Get(1626805897));
				window.Owner = MainWindow2.GetCurrent();
				window.ShowDialog();
			}
			else
			{
				// A failed test resets the settings host's connection before the user is told.
				WinFiApp.GetSettingsHost().ResetConnection();
				System.Windows.Window window2 = new MessageDialog(DialogStyle.Information, StringTable.Get(1626806163), StringTable.Get(1626806266));
				window2.Owner = MainWindow2.GetCurrent();
				window2.ShowDialog();
			}
		}
		catch (Exception message)
		{
			WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), message);
		}
	}

	private bool TestConnection()
	{
		bool result;
		try
		{
			if (isReady)
			{
				// The edited fields are written into the shared config before connecting, so they
				// stay there even if the user later cancels. Name and Description are not copied
				// here.
				GetCurrentSession().GetSshConfig().IP = ipBox.Text;
				GetCurrentSession().GetSshConfig().Port = Convert.ToInt32(portBox.Text.ToString());
				GetCurrentSession().GetSshConfig().User = userBox.Text;
				GetCurrentSession().GetSshConfig().Password = passwordBox.Text;
				return IconCatalog.TryConnect(GetCurrentSession().GetSshConfig());
			}
		}
		catch (Exception message)
		{
			WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), message);
		}
		result = false;
		return result;
	}

	private void OnPortPreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs textCompositionEventArgs)
	{
		if (!isReady)
		{
			return;
		}
		try
		{
			// The pattern matches any non-digit. Setting Handled rejects that typed text, so "a"
			// is dropped while "22" is accepted. An emptied box still reaches Convert.ToInt32.
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9]+");
			textCompositionEventArgs.Handled = regex.IsMatch(textCompositionEventArgs.Text);
		}
		catch (Exception message)
		{
			WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), message);
		}
	}
}
