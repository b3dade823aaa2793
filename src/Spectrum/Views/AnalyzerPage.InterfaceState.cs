/*
 * Holds the analyzer page's helpers for resetting the capture state, colouring the interface-state
 * label, zooming the network grid, checking the licence, refreshing the grid filter, opening or
 * closing expanders, and reporting on the info panel and detail grid. The methods work on shared
 * page state such as statusBars, FrameCount, LastSeenTimes, DataSource, DataGrid and the layout
 * elements. Most of them catch every exception and pass it to WinFiApp.LogException with logSource
 * and the caller name, so a failure stops the rest of that method but does not reach the caller.
 * The licence check is the exception to this quiet handling: when it fails, it ends the whole
 * process.
 */
#pragma warning disable CS8632

namespace Spectrum.Views;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
public sealed partial class AnalyzerPage : System.Windows.Controls.Page
{  
    #region Function Start
    /// <summary>
    /// Clears all the Adapter Frames
    /// </summary>
    private static void ResetAnalyzer()
	{
		// Puts the same looked-up text into three status bar fields, sets the frame count to zero,
		// empties LastSeenTimes and DataSource, refreshes the scan page's view model, drops the
		// runtime network and turns services off; a throw partway through skips the steps after
		// it.
		try
		{
            statusBars.Radios = StringTable.aca(1626849267);
            statusBars.AnalyzerStatusBar.Frame_Count = StringTable.aca(1626849267);
            statusBars.AnalyzerStatusBar.Session_Scan = StringTable.aca(1626849267);
            FrameCount = 0;
            LastSeenTimes.Clear();
            DataSource.ClearAll();
			WifiScanPage.RefreshViewModel();
            WinFiApp.GetRuntimeContext().Network = null;
            SetServicesActive(false);
		}
		catch (Exception e)
		{
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
        }
	}


	/// <summary>
	/// Sets the color of interface state label
	/// </summary>	
	private void SetInterfaceState(string state)
	{
		// The label text is always set first, and the colour changes only when the state equals
		// one of nine looked-up strings, compared as ordinal string equality; any other state
		// keeps the previous colour, and several states share a colour.
		try
		{
            statusBars.AnalyzerStatusBar.Interface_State = state;
			if (state == StringTable.aca(1626818053))
			{
                statusBars.AnalyzerStatusBar.Interface_State_Color = StringTable.aca(1626819124);
			}
			else if (state == StringTable.aca(1626796549))
			{
                statusBars.AnalyzerStatusBar.Interface_State_Color = StringTable.aca(1626819143);
			}
			else if (state == StringTable.aca(1626806273))
			{
                statusBars.AnalyzerStatusBar.Interface_State_Color = StringTable.aca(1626819183);
			}
			else if (state == StringTable.aca(1626806320))
			{
                statusBars.AnalyzerStatusBar.Interface_State_Color = StringTable.aca(1626819541);
			}
			else if (state == StringTable.aca(1626806742))
			{
                statusBars.AnalyzerStatusBar.Interface_State_Color = StringTable.aca(1626819541);
			}
			else if (state == StringTable.aca(1626796567))
			{
                statusBars.AnalyzerStatusBar.Interface_State_Color = StringTable.aca(1626819541);
			}
			else if (state == StringTable.aca(1626796646))
			{
                statusBars.AnalyzerStatusBar.Interface_State_Color = StringTable.aca(1626819143);
			}
			else if (state == StringTable.aca(1626807135))
			{
                statusBars.AnalyzerStatusBar.Interface_State_Color = StringTable.aca(1626819541);
			}
			else if (state == StringTable.aca(1626796620))
			{
                statusBars.AnalyzerStatusBar.Interface_State_Color = StringTable.aca(1626819143);
			}
		}
        catch (Exception e)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
        }
    }


	/// <summary>
	/// Sets the screen zooming index for the Wireless Network DataGrid
	/// </summary>	
	private void ApplyZoom(int zoomIndex)
	{
		try
		{
			// An index of zero or below keeps the scale at 0.5, and each step above zero adds a
			// tenth, so index 5 gives 1.0 and index 10 gives 1.5.
			double scale = 0.5;
			Matrix matrix;
			if (zoomIndex > 0)
			{
				scale = 0.5 + (zoomIndex / 10.0);
			}
			// Starting from a fresh ScaleTransform gives an identity matrix, so the new scale
			// replaces the old zoom rather than multiplying it; Matrix is a struct, so Scale
			// changes only the local copy until it is wrapped in the MatrixTransform.
			GridVisualContainer.LayoutTransform = null;
			GridVisualContainer.LayoutTransform = new ScaleTransform();
			matrix = GridVisualContainer.LayoutTransform.Value;
			matrix.Scale(scale, scale);
			GridVisualContainer.LayoutTransform = new MatrixTransform(matrix);
		}
        catch (Exception e)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
        }
    }


	/// <summary>
	/// Application activation check
	/// </summary>
	private static bool ValidateLicense()
	{
		try
        {
            bool isValid = true;
			// With no stored flag during validation, a stored key passes only if the licence is
			// valid; without a key, the activation level's text must equal the stored status, with
			// null read as "0"; either success records the stored flag.
			if (!LicenseActivator.IsStored2())
			{
				if (LicenseActivator.IsValidating2())
				{
					if (LicenseActivator.IsKeyStored2())
					{
						if (LicenseActivator.IsLicenseValid2())
						{
                            LicenseActivator.IsStored2(true);
                        }
						else
						{
                            isValid = false;
                        }
					}
					else
					{
					    if (LicenseActivator.ActivationLevel2().ToString() == (LicenseActivator.StoredStatus() ?? "0"))
					    {
                            LicenseActivator.IsStored2(true);
                        }
					    else
					    {
                            isValid = false;
                        }
					}
				}
				else
				{
				    // When no validation is running, the check fails only if more than ten seconds
				    // have passed since the last check time.
				    if (DateTime.Now.Subtract(LicenseActivator.LastCheckTime2()).TotalSeconds > 10.0)
				    {
                        isValid = false;
                    }
				}
			}
			// This test runs whatever the branches above decided, so it can fail the check even
			// after the stored flag was set.
			if (!LicenseActivator.IsKeyStored2() && !LicenseActivator.IsValidationDone2() && LicenseActivator.ActivationLevel2() > 0 && LicenseActivator.IsValidating2())
			{
                isValid = false;
            }
		    if (isValid)
		    {
                return true;
            }
			// On failure, the error dialog is shown only when no prefetch was requested; settings
			// are then cleared, the tray icon is hidden and the process exits with code 0.
			if (!WinFiApp.PrefetchRequested)
			{
				MessageDialog dialog = new MessageDialog(DialogKind.Error, StringTable.aca(1626796639), StringTable.aca(1626796711));
				dialog.Owner = MainWindow2.GetCurrent();
				dialog.ShowDialog();
			}
			StartupDialogs.ClearSettings();
			MainWindow2.GetCurrent().HideTrayIcon();
			Application.Current.Shutdown();
            Environment.Exit(0);
		}
		catch (Exception e)
		{
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
        }
		// Reached only after an exception was logged, because Environment.Exit ends the process.
		return false;
	}


	/// <summary>
	/// Refreshes UI filter on the Wireless Network DataGrid
	/// </summary>	
	private void ApplyFilter(bool resetFilter)
	{
		try
		{
			// Setting the filter to null and then back to MatchesFilter reattaches the predicate;
			// RefreshFilter runs whether or not a reset was asked for.
			if (resetFilter)
			{
				if (DataGrid.View != null)
				{
					DataGrid.View.Filter = null;
                    DataGrid.View.Filter = new Predicate<object>(MatchesFilter);
                }
			}
            DataGrid.View.RefreshFilter(false);
		}
        catch (Exception e)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
        }
    }


	/// <summary>
	/// Sets Expander control's collapse or expand
	/// </summary>	
	private void SetExpanderState(Expander expander, bool isExpanded)
	{
		// Does nothing while EventsEnabled is false; otherwise it sets the expander, then the
		// expanders placed directly in its StackPanel content, one level deep, matched by exact
		// type only; any exception, such as content that is not a StackPanel, is ignored without
		// logging.
		if (EventsEnabled)
		{
			try
			{
				if (expander != null)
				{
                    expander.IsExpanded = isExpanded;
					StackPanel panel = (StackPanel)expander.Content;
					if (panel != null)
					{
						foreach (object child in panel.Children)
						{
						    if (child.GetType() == typeof(Expander))
						    {
							    Expander childExpander = (Expander)child;
							    if (childExpander != null)
							    {
								    childExpander.IsExpanded = isExpanded;
							    }
							}
						}
					}
                }
			}
			catch
			{
			}
		}
	}


	/// <summary>
	/// Returns whether the info panel is visible on screen
	/// </summary>	
	public static bool IsGridReady()
	{
		try
		{
			// Returns false both when InfoPanelLayout is null and after a logged exception.
			if (InfoPanelLayout != null)
			{
			    return ElementVisibility.IsOnScreen(InfoPanelLayout);
			}
		}
		catch (Exception e)
		{
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
        }
		return false;
	}


	/// <summary>
	/// Sets Adapter Frames inner grid margins
	/// </summary>
	public static void SetGridMargin(Thickness margin)
	{
		try
		{
			// The margin is kept in PanelMargin even when DetailGrid is null; it is applied to
			// DetailGrid only when that grid exists.
			PanelMargin = margin;
			if (DetailGrid != null)
			{
				DetailGrid.Margin = PanelMargin;
			}
		}
        catch (Exception e)
        {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), e);
        }
	}
#endregion   
}
