global using ConnectionSettingsModel = RemoteCaptureTarget;
using System.Diagnostics;
using WinFi.Provider;

/// <summary>
/// Represents a configuration class for SSH settings.
/// </summary>
public sealed class RemoteCaptureTarget
{
	public RemoteCaptureTarget()
	{
	}

	public string GetHost()
	{
		return this.host;
	}

	public void SetHost(string value)
	{
		this.host = value;
	}

	/// <summary>The dialog's result word (the host slot), as the provider list reads it.</summary>
	public string GetReturnValue() => GetHost();

	public void SetLabel(string value) => SetHost(value);

	public SSH_Config GetSshConfig()
	{
		return this.sshConfig;
	}

	public void SetSshConfig(SSH_Config value)
	{
		this.sshConfig = value;
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string host;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private SSH_Config sshConfig;
}
