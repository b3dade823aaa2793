/*
 * A resource dictionary that raises PropertyChanged when its ThemeName or Source is set, so
 * bindings can react to a theme change.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace Spectrum.Views
{
    public sealed class ThemeResourceDictionary : ResourceDictionary, INotifyPropertyChanged
    {
        public ThemeResourceDictionary() : base()

        {
        }

        private string themeName;
        public string ThemeName
        {
            get
            {
                var tmp = themeName;
                return tmp;
            }
            set
            {
                themeName = value;
                RaisePropertyChanged(StringTable.aca(1626819048));

            }
        }

        /// <summary>
        /// Because new hides the base Source, the notification fires only when Source is set
        /// through a ThemeResourceDictionary reference. Setting it through a ResourceDictionary
        /// reference goes straight to the base setter.
        /// </summary>
        public new Uri Source
        {
            get
            {
                var tmp = base.Source;
                return tmp;
            }
            set
            {
                base.Source = value;
                RaisePropertyChanged(StringTable.aca(1626856940));

            }
        }


        public event PropertyChangedEventHandler PropertyChanged;


        protected void RaisePropertyChanged(string propertyName)
        {
            // Copied to a local, so a handler removed between the null check and the call cannot
            // cause a null invocation.
            var handler = PropertyChanged;
            bool hasHandler = (handler != null);
            if (hasHandler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }

}
