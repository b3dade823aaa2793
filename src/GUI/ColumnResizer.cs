/*
 * Lists saved capture files in the importList view and lets the user open or delete them.
 * StartLoading shows a spinner, sorts the view by Date descending and scans the temp folder on a
 * thread-pool task. On that task, TryAddRecord reads each matching file's index into a ScanRecord
 * and adds it to listModel, which is the DataContext of importList; HideLoading then moves its UI
 * work back to the dispatcher. The loadStarted flag lets only one load start until Reload clears
 * it and begins a fresh one. Selecting a row replays that capture, and the delete button asks for
 * confirmation, removes the file or folder from disk and updates the selection.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Collections.Generic;
using WinFi;
namespace Spectrum.Views
{
    public sealed partial class ColumnResizer : System.Windows.Controls.UserControl

    {
        /// <summary>
        /// Passed as the first argument of every LogException call in this class to tag its log
        /// entries.
        /// </summary>
        private static string className = StringTable.Get(1626850002/*imports.xaml.cs*/);
        #region Instance Fields
        /// <summary>
        /// Set by StartLoading before the background task starts and cleared only by Reload, so
        /// repeated StartLoading calls between reloads do nothing.
        /// </summary>
        private bool loadStarted = false;

        /// <summary>
        /// Backing model of the list: LoadRecords and Reload assign new collections to its List,
        /// while AddRecord and TryAddRecord go through its Add method.
        /// </summary>
        private ImportListModel listModel = new ImportListModel();
        #endregion

        #region Instance Constructor
        public ColumnResizer()
        {
            this.InitializeComponent();

            // listModel becomes the binding source for importList, so the collections assigned to
            // listModel.List are what the list shows.
            this.importList.DataContext = this.listModel;
        }
        #endregion

        #region Instance Methods

        #region OnDeleteClick
        private void OnDeleteClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == null)
                    return;

                // These are hard casts: a sender that is not an ActivityIndicator, or a
                // DataContext that is not a ScanRecord, throws InvalidCastException, which the
                // catch below logs.
                var item = (ActivityIndicator)sender;
                if (item == null)
                    return;

                if (item.DataContext == null)
                    return;

                var model = (ScanRecord)item.DataContext;
                if (model == null)
                    return;

                // The record comes from the clicked button's DataContext, so deletion targets that
                // row even when a different row is selected.
                this.DeleteRecord(model);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region OnRefreshClick
        private void OnRefreshClick(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Refresh discards the current list and rescans the disk through Reload.
                this.Reload();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region OnSelectionChanged
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (e == null)
                    return;

                if (e.AddedItems == null)
                    return;

                // Deselection, such as ClearSelection setting SelectedIndex to -1, raises this
                // event with no added items; those calls stop here without opening anything.
                if (e.AddedItems.Count == 0)
                    return;

                // Only the first added item is opened.
                var model = (ScanRecord)e.AddedItems[0];
                if (model == null)
                    return;

                this.OpenRecord(model);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region ClearList
        public void ClearList()
        {
            try
            {
                // Empties the current collection in place instead of replacing it as Reload does,
                // and leaves loadStarted unchanged.
                this.listModel.List.Clear();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region Reload
        public void Reload()
        {
            try
            {
                // Clearing the flag first lets StartLoading below run again.
                this.loadStarted = false;
                this.listModel.List = new ObservableCollection<ScanRecord>();

                // The sort is dropped and the view refreshed before the new load; StartLoading
                // adds the Date sort again through ApplySort.
                CollectionViewSource.GetDefaultView(this.importList.Items).SortDescriptions.Clear();
                CollectionViewSource.GetDefaultView(this.importList.Items).Refresh();

                this.ClearSelection();
                this.StartLoading();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region ClearSelection
        public void ClearSelection()
        {
            try
            {
                this.importList.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region AddRecord
        public void AddRecord(ScanRecord model)
        {
            try
            {
                this.listModel.Add(model);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region OpenRecord
        private void OpenRecord(ScanRecord model)
        {
            try
            {
                // Records without a FolderName cannot be replayed and are ignored.
                if (string.IsNullOrEmpty(model.FolderName))
                    return;

                // Switches the main window's partner tab control to the tab named by this
                // string-table entry before the replay starts.
                MainWindow2.GetCurrent().MainTabs.GetPartnerControl().SelectTabByName(StringTable.Get(1626863490/*imports*/));

                // TryAddRecord stores the full path returned by Directory.GetFiles in FolderName;
                // when that path is rooted, Path.Combine returns it unchanged, so the temp folder
                // prefix only applies to relative names.
                AnalyzerPage.Instance.StopScanAndReplay(Path.Combine(WinFiApp.GetTempFolder(), model.FolderName));
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region DeleteRecord
        private void DeleteRecord(ScanRecord model)
        {
            try
            {
                if (string.IsNullOrEmpty(model.FolderName))
                    return;

                // Both indexes are read before the record is removed: selectedIndex tells whether
                // any row was selected, and modelIndex is the record's position in the sorted
                // view, which picks the row to select afterwards.
                var selectedIndex = this.importList.SelectedIndex;
                var modelIndex = this.importList.Items.IndexOf(model);

                // This runs before the confirmation dialog, so the current source is reloaded
                // whether or not the user confirms.
                var isRunning = SourceHelper.IsCurrentFolder(model);
                if (isRunning)
                    SourceHelper.ReloadCurrent();

                var popup = new MessageDialog(DialogKind.ConfirmCancel, string.Format(StringTable.Get(1626849544/*Are you sure you wish to delete */), model.Name), StringTable.Get(1626849557/*Deleting Capture File*/)) { Owner = MainWindow2.GetCurrent() };
                popup.ShowDialog();

                // The answer is read from the static MessageDialog.GetResult, not from the return
                // value of ShowDialog.
                if (MessageDialog.GetResult() == ConfirmResult.OK)
                {
                    var successful = false;
                    // FolderName is first tried as a folder under the temp folder and deleted
                    // recursively; otherwise it is treated as a file path, which is how
                    // TryAddRecord fills it. Success is judged by checking afterwards that the
                    // path is gone.
                    if (Directory.Exists(Path.Combine(WinFiApp.GetTempFolder(), model.FolderName)))
                    {
                        Directory.Delete(Path.Combine(WinFiApp.GetTempFolder(), model.FolderName), true);
                        if (!Directory.Exists(Path.Combine(WinFiApp.GetTempFolder(), model.FolderName)))
                            successful = true;
                    }
                    else
                    {
                        File.Delete(model.FolderName);
                        if (!File.Exists(model.FolderName))
                            successful = true;
                    }

                    if (successful)
                    {
                        this.listModel.List.Remove(model);
                        if (this.listModel.List.Count > 0)
                        {
                            // Example: deleting the record at view index 3 while a row is selected
                            // selects index 2, the row above it; deleting the top row (index 0)
                            // selects the new top row. Nothing is reselected when no row was
                            // selected before.
                            if (selectedIndex >= 0)
                            {
                                if (modelIndex > 0)
                                {
                                    if (this.listModel.List.Count >= modelIndex - 1)
                                        this.importList.SelectedIndex = modelIndex - 1;
                                }
                                else
                                    this.importList.SelectedIndex = 0;
                            }
                        }
                        else
                        {
                            // Once the list is empty, a scan starts on the first provider in the
                            // view state whose type is Default; if none matches, no scan starts.
                            foreach (WifiProviderModel tab in WinFiApp.GetViewState().Items)
                            {
                                if (tab.Device_Provider_Type == DeviceProviderType.Default)
                                {
                                    AnalyzerPage.Instance.StartScan(tab.Guid);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when the folder or file still exists after the delete call.
                        var popup2 = new MessageDialog(DialogKind.Ok, StringTable.Get(1626849650/*Failed To Delete Capture File(s)*/), StringTable.Get(1626849630/*Failed*/)) { Owner = MainWindow2.GetCurrent() };
                        popup2.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region StartLoading
        public void StartLoading()
        {
            try
            {
                if (!this.loadStarted)
                {
                    this.ShowLoading();
                    this.ApplySort();

                    this.loadStarted = true;
                    // LoadRecords runs on a thread-pool task and catches its own exceptions; the
                    // empty continuation adds no further work.
                    Task.Run(delegate
                    {
                        this.LoadRecords();
                    }).ContinueWith(delegate (Task t)
                    {
                    });
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region ApplySort
        public void ApplySort()
        {
            try
            {
                CollectionViewSource.GetDefaultView(this.importList.Items).SortDescriptions.Clear();
                // Sorts by Date, which TryAddRecord sets to midnight of the start day, so the view
                // is ordered by day, newest first; this sort does not order records from the same
                // day any further.
                CollectionViewSource.GetDefaultView(this.importList.Items).SortDescriptions.Add(new SortDescription()
                {
                    PropertyName = StringTable.Get(1626849677/*Date*/),
                    Direction = ListSortDirection.Descending
                });

                CollectionViewSource.GetDefaultView(this.importList.Items).Refresh();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region LoadRecords
        private void LoadRecords()
        {
            try
            {
                // A fresh collection is assigned before scanning, so records from an earlier load
                // are dropped, and TryAddRecord checks duplicates only against this new
                // collection.
                this.listModel.List = new ObservableCollection<ScanRecord>();

                // GetFiles lists only the top level of the temp folder; the path is lowercased
                // before it is compared with the extension entry, so the match ignores case.
                var files = Directory.GetFiles(WinFiApp.GetTempFolder());
                foreach (var file in files)
                {
                    if (file.ToLower().EndsWith(StringTable.Get(1626863020/*.fiw*/)))
                        this.TryAddRecord(file);
                }

                // Called on the background task; HideLoading passes its UI work to the dispatcher.
                this.HideLoading();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region TryAddRecord
        private bool TryAddRecord(string file)
        {
            if (file == StringTable.Get(1626849690))
                System.Diagnostics.Debugger.Break();

            // Opened for every file and closed on every return path below.
            var database = new DocumentSaver(file, true);

            try
            {
                // A record is built only when TryRunSave succeeds and the index holds at least one
                // entry; the first and last entries give the capture's start and end.
                if (database.TryRunSave())
                {
                    if (database.GetIndex().EntryCount > 0)
                    {
                        var start = database.GetIndex().Entries[0].Timestamp;
                        var end = database.GetIndex().Entries[database.GetIndex().Entries.Count() - 1].Timestamp;

                        // Files are matched on the exact tick count of their first timestamp: a
                        // second file that starts at the same tick is not added, and the method
                        // returns false for it.
                        var model = this.listModel.List.Where(record => record.DateTime == start.Ticks).FirstOrDefault();
                        if (model == null)
                        {
                            // Example: entries from 09:15 to 11:45 on one day give a Date of
                            // midnight that day, a Length of 2 h 30 min and a ScanCount equal to
                            // the number of index entries.
                            this.listModel.Add(new ScanRecord()
                            {
                                Name = database.GetHeader().Name,
                                FolderName = file,
                                Date = new DateTime(start.Year, start.Month, start.Day),
                                DateTime = start.Ticks,
                                Start = start,
                                End = end,
                                Length = end - start,
                                ScanCount = database.GetIndex().Entries.Count()
                            });
                            database.Close();
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }

            database.Close();
            return false;
        }
        #endregion

        #region ShowLoading
        private void ShowLoading()
        {
            try
            {
                this.refreshButton.IsEnabled = false;
                // FindResource throws when the storyboard is missing; by then the refresh button
                // is already disabled, and the catch logs the exception.
                var sb = (Storyboard)this.FindResource(StringTable.Get(1626849322/*rotate*/));
                // The second argument true begins the storyboard as controllable, which
                // Storyboard.Stop(this) in HideLoading needs in order to stop it.
                sb.Begin(this, true);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region HideLoading
        private void HideLoading()
        {
            try
            {
                // LoadRecords calls this from a thread-pool task, so the UI changes are queued on
                // the application dispatcher instead of being made directly.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    this.refreshButton.IsEnabled = true;

                    // TryFindResource returns null instead of throwing when the resource is
                    // missing, and the null-conditional call then skips Stop.
                    var sb = this.TryFindResource(StringTable.Get(1626849322/*rotate*/)) as Storyboard;
                    sb?.Stop(this);
                }));
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }

        #endregion
        #endregion
    }
}
