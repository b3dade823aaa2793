using Spectrum.Views;
using Syncfusion.Data;
using Syncfusion.UI.Xaml.Grid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using WinFi;

#region Sorting Algo
public sealed class SignalSortComparer : IComparer<object>, Syncfusion.Data.ISortDirection
{
    #region Constructor
    public SignalSortComparer()
    {
        this.valueComparer = Syncfusion.Data.Comparer.Default;
    }
    #endregion
    #region Private Constants
    private const string lg = nameof(SignalSortComparer);
    #endregion
    #region Fields
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.ComponentModel.ListSortDirection _SortDirection;
    public Syncfusion.Data.Comparer valueComparer;
    #endregion
    #region Interface Implementation
    #region ISortDirection Members
    // Interface implementation for detecting the direction of sorting
    public System.ComponentModel.ListSortDirection SortDirection
    {
        get { return this._SortDirection; }
        set { this._SortDirection = value; }
    }
    #endregion
    #region IComparer Members
    private int GetRssiValue(string rssiValue)
    {
        try
        {
            if (rssiValue.Equals(StringTable.Get(1626813802)))
                return 0;
            else if (rssiValue.Equals(StringTable.Get(1626813799)))
                return 1;
            else if (rssiValue.Equals(StringTable.Get(1626813808)))
                return 2;
            else if (rssiValue.Equals(StringTable.Get(1626813773)))
                return 3;
        }
        catch (Exception ex) { WinFiApp.LogException(lg, WinFiApp.GetCallerName(), ex); }
        return 0;
    }
    // Implementing for comparing the columns for sorting
    public int Compare(object val1, object val2)
    {
        int result = 0;
        try
        {
            int xValue;
            int yValue;
            if (val1.GetType() == typeof(WiFi_Model))
            {
                xValue = ((WiFi_Model)(val1)).AvgRSSI;
                yValue = ((WiFi_Model)(val2)).AvgRSSI;
            }
            else if (val1.GetType() == typeof(Syncfusion.Data.Group)) // If Our grid is grouped, do diff sorting.
            {
                int a = GetRssiValue((((val1 as Syncfusion.Data.Group).Key).ToString())); int b = GetRssiValue((((val2 as Syncfusion.Data.Group).Key).ToString()));
                int c = a.CompareTo(b);
                if (c > 0)
                    result = this.SortDirection == System.ComponentModel.ListSortDirection.Ascending ? 1 : -1;
                else if (c == -1)
                    result = this.SortDirection == System.ComponentModel.ListSortDirection.Ascending ? -1 : 1;
                else result = 0;
                return result;
            }
            else
            {
                xValue = (int)val1;
                yValue = (int)val2;
            }

            result = this.valueComparer.Compare(xValue, yValue);

            if (this.SortDirection == System.ComponentModel.ListSortDirection.Descending)
            {
                result = -result;
            }
        }
        catch (Exception ex) { WinFiApp.LogException(lg, WinFiApp.GetCallerName(), ex); return 0; }
        return result;
    }

    #endregion
    #endregion
}
#endregion

public sealed class SignalQualityGroups : WinFi.Shared.MVVM.NotifyBase
{
    private ObservableCollection<SearchTextModel> _Excellent_Start;
    private ObservableCollection<SearchTextModel> _Good_Start;
    private ObservableCollection<SearchTextModel> _Good_End;
    private ObservableCollection<SearchTextModel> _Weak_Start;
    private ObservableCollection<SearchTextModel> _Weak_End;
    private ObservableCollection<SearchTextModel> _Poor_Start;

    public SignalQualityGroups()
    {
        this.Excellent_Start = new ObservableCollection<SearchTextModel>();
        this.Good_Start = new ObservableCollection<SearchTextModel>();
        this.Good_End = new ObservableCollection<SearchTextModel>();
        this.Weak_Start = new ObservableCollection<SearchTextModel>();
        this.Weak_End = new ObservableCollection<SearchTextModel>();
        this.Poor_Start = new ObservableCollection<SearchTextModel>();
    }
    public ObservableCollection<SearchTextModel> Excellent_Start
    {
        get { return _Excellent_Start; }
        set
        {
            if (this._Excellent_Start != value)
            {
                this._Excellent_Start = value;
                OnPropertyChanged("Excellent_Start");
            }
        }
    }
    public ObservableCollection<SearchTextModel> Good_Start
    {
        get { return _Good_Start; }
        set
        {
            if (this._Good_Start != value)
            {
                this._Good_Start = value;
                OnPropertyChanged("Good_Start");
            }
        }
    }
    public ObservableCollection<SearchTextModel> Good_End
    {
        get { return _Good_End; }
        set
        {
            if (this._Good_End != value)
            {
                this._Good_End = value;
                OnPropertyChanged("Good_End");
            }
        }
    }
    public ObservableCollection<SearchTextModel> Weak_Start
    {
        get { return _Weak_Start; }
        set
        {
            if (this._Weak_Start != value)
            {
                this._Weak_Start = value;
                OnPropertyChanged("Weak_Start");
            }
        }
    }
    public ObservableCollection<SearchTextModel> Weak_End
    {
        get { return _Weak_End; }
        set
        {
            if (this._Weak_End != value)
            {
                this._Weak_End = value;
                OnPropertyChanged("Weak_End");
            }
        }
    }
    public ObservableCollection<SearchTextModel> Poor_Start
    {
        get { return _Poor_Start; }
        set
        {
            if (this._Poor_Start != value)
            {
                this._Poor_Start = value;
                OnPropertyChanged("Poor_Start");
            }
        }
    }
}
#region Grid Caption Summary OverRiden
/// <summary>
/// Class to display the caption summary container with values of summary column and the 
/// group column on grouping operation.
/// </summary>
public sealed class GroupCaptionRenderer : Syncfusion.UI.Xaml.Grid.Cells.GridCaptionSummaryCellRenderer
{
    #region Private Constants
    private const string lg = nameof(GroupCaptionRenderer);
    #endregion
    #region Constructor
    /// <summary>
    /// Initializes the instance for GridCaptionSummaryCellRenderer. 
    /// </summary>
    public GroupCaptionRenderer() : base()
    {
    }
    #endregion
    #region Override 
    /// <summary>
    /// To insert the content to display in editable state
    /// </summary>
    /// <param name="dataColumn">container which hosts the cells</param>
    /// <param name="cell">caption summary cell to fill</param>
    /// <param name="dataContext">value of the row element</param>
    public override void OnInitializeEditElement(DataColumnBase dataColumn, GridCaptionSummaryCell cell, object dataContext)
    {
        try
        {
            if (dataContext is Group) // If grid is grouped, show groupname as well.
            {
                Group group = dataContext as Group;
                if (this.DataGrid.CaptionSummaryRow == null)
                {
                    var column = GetColumn(group);
                    cell.Content = CreateElement(column.HeaderText, group.Key, group.ItemsCount);
                }
                else
                {
                    if (this.DataGrid.CaptionSummaryRow.ShowSummaryInRow)
                        cell.Content = Syncfusion.Data.SummaryCreator.GetSummaryDisplayTextForRow(group.SummaryDetails, this.DataGrid.View, null);
                    else
                        cell.Content = Syncfusion.Data.SummaryCreator.GetSummaryDisplayText(group.SummaryDetails, dataColumn.GridColumn.MappingName, this.DataGrid.View);
                }
            }
        }
        catch (System.Exception ex) { WinFiApp.LogException(lg, WinFiApp.GetCallerName(), ex); }
    }
    /// <summary>
    /// To update the binding value if the row has been edited
    /// </summary>
    public override void OnUpdateEditBinding(DataColumnBase dataColumn, GridCaptionSummaryCell cell, object dataContext)
    {
        try
        {
            if ((cell.DataContext is Group) && (this.DataGrid.View.GroupDescriptions.Count > 0))
            {
                Group group = cell.DataContext as Group;
                var groupedColumn = GetColumn(group);
                if (groupedColumn != null)
                {
                    if (this.DataGrid.CaptionSummaryRow == null)
                    {
                        if ((this.DataGrid.View.GroupDescriptions.Count < group.Level))
                            return;
                        cell.Content = CreateElement(groupedColumn.HeaderText, group.Key, group.ItemsCount);
                    }
                    else
                    {
                        if (this.DataGrid.CaptionSummaryRow.ShowSummaryInRow)
                            cell.Content = Syncfusion.Data.SummaryCreator.GetSummaryDisplayTextForRow(group.SummaryDetails, this.DataGrid.View, groupedColumn.HeaderText);
                        else
                            cell.Content = Syncfusion.Data.SummaryCreator.GetSummaryDisplayText(group.SummaryDetails, dataColumn.GridColumn.MappingName, this.DataGrid.View);
                    }
                }
            }
        }
        catch (System.Exception ex) { WinFiApp.LogException(lg, WinFiApp.GetCallerName(), ex); }
    }
    #endregion
    #region Private Methods
    /// <summary>
    /// return the column based on the given group
    /// </summary>
    /// <param name="group">group object reference</param>
    /// <returns></returns>
    private GridColumn GetColumn(Group group)
    {
        try
        {
            // based on the group level the group description has been collected.
            var groupDescription = this.DataGrid.View.GroupDescriptions[group.Level - 1] as System.Windows.Data.PropertyGroupDescription;
            foreach (GridColumn column in this.DataGrid.Columns)
            {
                if (column.MappingName == groupDescription.PropertyName)
                {
                    return column;
                }
            }
        }
        catch (System.Exception ex) { WinFiApp.LogException(lg, WinFiApp.GetCallerName(), ex); }
        return null;
    }

    /// <summary>
    /// To create an element for caption summary container
    /// </summary> 
    private string CreateElement(string headerText, object key, int itemsCount)
    {
        try
        {
            string isPlural = string.Empty;
            if (itemsCount > 1)
                isPlural = "s";
            else
                isPlural = "";
            if (headerText.ToString().Equals("Signal"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", headerText, key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("AP Name"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", headerText, (key == (object)string.Empty) ? "Hidden" : key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("BSSID"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", headerText, (key == (object)string.Empty) ? "(Not Connected)" : key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Connected BSSID"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", (key != null) ? "Connected BSSID" : "Not Connected", key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Top SSID"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", (key != null) ? "Top SSID" : "Not Connected", key, itemsCount,
                    isPlural);
            }
            else if (headerText.ToString().Equals("Connected SSID"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", (key != (object)string.Empty) ? "Connected SSID" : "Not Connected", key, itemsCount,
                    isPlural);
            }
            else if (headerText.ToString().Equals("SSID Name") || headerText.ToString().Equals("WiFi Name"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, headerText, itemsCount,
                    isPlural);
            }
            else if (headerText.ToString().Equals("Standard"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, "Standard", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("AP or Client IP"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, "WiFi Netmask", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Country Name"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, "Country Name", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("NPS") || headerText.ToString().Equals("Frequency"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, headerText, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("IP"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, "Subnet", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Multiple SSID"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, "Has Multiple SSIDs", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("802.11n SSID"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, "802.11n", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Channel") || headerText.ToString().Equals("Frequency + Channel"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, headerText, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Radio Type"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, "Radio Type", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Multiple Signal"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, "Multiple Signal", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("5GHz Channel Width"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, "Channel Width", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Channel Center"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", "Channel Center", key?.ToString() + " Channel Center", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("AP Model"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key.ToString() != "..." ? "AP Model" : "Not Available",
                    key.ToString() != "..." ? key?.ToString() + " (Column 20)" : string.Empty, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("AP MAC"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key.ToString() != "..." ? "AP MAC" : "Not Available",
                    key.ToString() != "..." ? key?.ToString() + " (Column 20)" : string.Empty, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("AP IP"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key != (object)string.Empty ? "AP IP" : "Not Available",
                    key.ToString() != string.Empty ? key.ToString().Replace(".", ",") : string.Empty, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Host Names"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key != (object)string.Empty ? "Host Names" : "Not Available",
                    key.ToString() != string.Empty ? key : string.Empty, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Access Point"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key != (object)string.Empty ? "Access Point" : "Not Available",
                    key.ToString() != string.Empty ? key : string.Empty, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 25"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key != (object)string.Empty ? "Column 25" : "Not Available",
                    key.ToString() != string.Empty ? key : string.Empty, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 26"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", "Column 26", key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 27"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", "Column 26", key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 28"))
            {
                string trimmedKey = key.ToString().Trim();
                return string.Format("{0}: {1} [ {2} AP{3} ]", "Column 28",
                    trimmedKey == "None" ? "Column 28 Value 0" :
                    trimmedKey == "Column 28 Key 1" ? "Column 28 Value 1" :
                    trimmedKey == "Column 28 Key 2" ? "Column 28 Value 2" :
                    trimmedKey == "Column 28 Key 3" ? "Column 28 Value 3" : "Column 28 Value 4",
                    itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 29"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", "Column 29", key?.ToString() + " (Column 29)", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 30"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", "Column 30", key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 31"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", headerText, key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 32"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key == (object)string.Empty ? "Column 32" : "Column 31",
                    key.ToString().Replace(' ', ','), itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 33"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", "Column 33", key != (object)string.Empty ? key : "Not Available", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("802.11"))
            {
                System.Windows.Visibility val = (System.Windows.Visibility)key;
                return string.Format("{0}: {1} [ {2} AP{3} ]", "802.11", val == System.Windows.Visibility.Visible ? "Capable" : "Not Capable", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("AP 80.11"))
            {
                System.Windows.Visibility val = (System.Windows.Visibility)key;
                return string.Format("{0}: {1} [ {2} AP{3} ]", "AP 80.11", val == System.Windows.Visibility.Visible ? "Capable" : "Not Capable", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 36"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", "Column 36", key != (object)string.Empty ? key : "Not Available", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 37"))
            {
                System.Windows.Visibility val = (System.Windows.Visibility)key;
                return string.Format("{0}: {1} [ {2} AP{3} ]", "Column 37", val == System.Windows.Visibility.Visible ? "Capable" : "Not Capable", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Security"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", headerText, key == (object)string.Empty ? string.Empty : key?.ToString(), itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Authentication"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", headerText, key == (object)string.Empty ? "Unknown" : "( " + key?.ToString(), itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("SSID"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key == (object)string.Empty ? "Hidden" : "SSID", key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 41"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key.ToString() == "None" ? "Column 41" : key?.ToString() + " (Column 41)",
                    string.Empty, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 42"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key.ToString() == "..." ? "Not Available" :
                    key.ToString() == "None" ? "Column 42" : key?.ToString() + " (Column 42)",
                    string.Empty, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 43"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, key.ToString().Contains("Column 43 Marker") ? string.Empty : headerText, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 44"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, key.ToString().Contains("Column 43 Marker") ? string.Empty : "Column 44", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 45"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, key.ToString().Contains("Column 43 Marker") ? string.Empty : "Column 45", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 46"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key, key.ToString().Contains("Column 43 Marker") ? string.Empty : "Column 46", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 47"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", key?.ToString() + " (Column 47)", string.Empty, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 48"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", headerText, key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 49"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", headerText, key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 50"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", "Column 50", key != (object)string.Empty ? key : "Not Available", itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Model Type"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", (key != (object)string.Empty) ? "Model Type" :
                   "Model Type", key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("D Model Type"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", (key != (object)string.Empty) ? "Router Model Type" :
                    "Connected Router Model Type", key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Vendor"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", (key != (object)string.Empty) ? "Vendor =" : "Vendor", key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("Column 54"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", "Column 54", key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("WirelessIPInformation"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", headerText, key, itemsCount, isPlural);
            }
            else if (headerText.ToString().Equals("BandFrequency"))
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", headerText, key, itemsCount, isPlural);
            }
            else
            {
                return string.Format("{0}: {1} [ {2} AP{3} ]", headerText, key, itemsCount, isPlural);
            }

        }
        catch (Exception ex) { WinFiApp.LogException(lg, WinFiApp.GetCallerName(), ex); }
        return string.Empty;
    }
    #endregion
}
#endregion
