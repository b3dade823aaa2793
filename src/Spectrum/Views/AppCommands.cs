/*
 * Exposes app-wide commands as static properties that bind to refresh, clear, save, grid export,
 * grid reset and copy. Each getter creates its BaseCommand on first access around the matching
 * static On… handler. It then returns that same instance, so every binding shares one command
 * object per action.
 */
using Syncfusion.UI.Xaml.Utility;
using System;


namespace Spectrum.Views
{
    static public partial class AppCommands
    {
        #region "PUBLIC INSTANCE VARIABLES ================================================================================================================================================"
        /// <summary>
        /// Lazily built. The first read stores the command in refreshCommand, and later reads
        /// return the stored instance.
        /// </summary>
        static public BaseCommand RefreshCommand
        {
            get
            {
                if (refreshCommand == null)
                {
                    refreshCommand = new BaseCommand(new Action<object>(OnRefresh));
                }
                return refreshCommand;
            }
        }
        static public BaseCommand ClearCommand
        {
            get
            {
                if (clearCommand == null)
                {
                    clearCommand = new BaseCommand(new Action<object>(OnClear));
                }
                return clearCommand;
            }
        }
        static public BaseCommand SaveCommand
        {
            get
            {
                if (saveCommand == null)
                {
                    saveCommand = new BaseCommand(new Action<object>(OnSave));
                }
                return saveCommand;
            }
        }
        /// <summary>
        /// Backing fields for the lazy getters. A null value means the command has not been created
        /// yet.
        /// </summary>
        static private BaseCommand refreshCommand;
        static private BaseCommand clearCommand;
        static private BaseCommand saveCommand;

        /// <summary>
        /// Same lazy pattern as the commands above, backed by exportGridCommand.
        /// </summary>
        static public BaseCommand ExportGridCommand
        {
            get
            {
                if (exportGridCommand == null)
                {
                    exportGridCommand = new BaseCommand(new Action<object>(OnExportGrid));
                }
                return exportGridCommand;
            }
        }

        static public BaseCommand ResetGridCommand
        {
            get
            {
                if (resetGridCommand == null)
                {
                    resetGridCommand = new BaseCommand(new Action<object>(OnResetGrid));
                }
                return resetGridCommand;
            }
        }

        static public BaseCommand CopyCommand
        {
            get
            {
                if (copyCommand == null)
                {
                    copyCommand = new BaseCommand(new Action<object>(OnCopy));
                }
                return copyCommand;
            }
        }
        static private string logSource = StringTable.aca(1626815360);
        static BaseCommand exportGridCommand;
        static BaseCommand resetGridCommand;
        static BaseCommand copyCommand;


        #endregion

    }
}
