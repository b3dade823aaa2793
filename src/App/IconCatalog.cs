/*
 * Holds process-wide, mutable static values: channel number lists, icon geometries with fixed
 * sizes, text labels, numeric defaults, and a helper that probes an SSH capture connection. Every
 * member is static, so any assignment is seen by all callers at once. TryConnect builds its own
 * provider from the given configuration and uses none of the other fields.
 */
using System;
using System.Collections.Generic;
using Spectrum.Views;
using WinFi;
using WinFi.Provider;
using WinFi.Provider.Services;
using WinFi.Shared;

public sealed class IconCatalog
{
	/// <summary>
	/// Source name that TryConnect passes to the exception logger.
	/// </summary>
	private static string _Namespace=$"{App.AppName}.{nameof(IconCatalog)}";
	/// <summary>
	/// 38 channel numbers: 2.4 GHz channels 1 to 13, then the 5 GHz channels 36 to 165, stepping by
	/// 4 within each listed group.
	/// </summary>
	public static List<int> WifiChannels= new List<int>(){
		1,2,3,4,5,6,7,8,9,10,11,12,13,
		36,40,44,48,
		52,56,60,64,
		100,104,108,112,116,120,124,128,132,
		136,140,144,
		149,153,157,161,165,
	};
	public static string Text01=string.Empty;
	public static string Text02=string.Empty;
	public static string Text03=string.Empty;
	public static IconGeometry PrimaryIcon=new IconGeometry(){
		Data=IconGeometries.PrimaryPath,
		Width=22,Height=22
	};
	public static IconGeometry SecondaryIcon=new IconGeometry(){
		Data=IconGeometries.SecondaryPath,
		Width=20,Height=20
	};
	public static IconGeometry TertiaryIcon=new IconGeometry(){
		Data=IconGeometries.TertiaryPath,
		Width=32,Height=32
	};
	public static IconGeometry QuaternaryIcon=new IconGeometry(){
		Data=IconGeometries.QuaternaryPath,
		Width=24,Height=24
	};
	public static IconGeometry QuinaryIcon=new IconGeometry(){
		Data=IconGeometries.QuinaryPath,
		Width=24,Height=24
	};
	public static string Text04=string.Empty;
	public static int Count01=22;
	public static string Text05=string.Empty;
	public static string Text06=string.Empty;
	public static string Text07=string.Empty;

	public static string Text08="Audit Log";
	public static string Text09="App Log";
	public static string Text10="Extract Log";
	public static string Text11=string.Empty;
	public static int Count02=22;
	public static string Text12=string.Empty;
	public static string Text13=string.Empty;
	public static string Text14=string.Empty;
	
	public static string Text15="About ShareHub";
	public static string Text16="About Wi-Fi Breeze";
	public static string Text17="Audit Log";
	public static string Text18="Dpi Services";
	public static int Count03=22;
	/// <summary>The SSH port of a new device.</summary>
	public static int DefaultSshPort=22;
	/// <summary>
	/// Reads DefaultSshPort on every access, so assigning DefaultSshPort changes this value as
	/// well; Count01 to Count03 are separate fields and do not follow it.
	/// </summary>
	public static int DefaultPort=>DefaultSshPort;
	public static string Text19=string.Empty;
	public static string Text20=string.Empty;
	public static string Text21=string.Empty;
	public static string Text22=string.Empty;
	public static string Text23=string.Empty;
	public static string Text24=string.Empty;
	/// <summary>
	/// A separate list instance from WifiChannels, so changing one leaves the other's first 13
	/// entries as they were.
	/// </summary>
	public static List<int> Channels2GHz= new List<int>(){
		1,2,3,4,5,6,7,8,9,10,11,12,13,
	};

	/// <summary>
	/// Returns true only when the provider reports ready after OnInitialize, and stops its reading
	/// before returning; when it is not ready, returns false without calling Read_Stop; any
	/// exception is logged and yields false.
	/// </summary>
	public static bool TryConnect(SSH_Config model)
	{
		try
		{
			var ssh=new SshCaptureProvider(model);
			ssh.OnInitialize();
			if(ssh.Is_Ready){
				ssh.Read_Stop();
				return true;
			}
		}catch(Exception e)
		{
			WinFiApp.LogException(_Namespace,WinFiApp.GetCallerName(),e);
		}
		return false;
	}
}
