/*
 * Base for view models that raise PropertyChanged through one protected helper that derived
 * setters can call.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WinFi.Shared.MVVM
{
    [Serializable]
    public class NotifyBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Keeps the event's delegate field out of serialization, so subscribers are not serialized
        /// with the object.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// When called from a property setter without an argument, the compiler supplies that
        /// property's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
