/*
 * Three small filter models that each store a type, a value and a filter code. One holds a numeric
 * value and one adds a sort code. They derive from the notifying base, but their setters only
 * store the field and never raise PropertyChanged.
 */
using System;

namespace WinFi.Shared.MVVM
{
    public class QuickFilterModel : NotifyBase
    {
        string type;
        string value;
        int filter;
        public string Type { get { return type; } set { type = value; } }
        /// <summary>
        /// The field is reached through this because, inside a setter, value means the incoming
        /// argument.
        /// </summary>
        public string Value { get { return value; } set { this.value = value; } }
        public int Filter { get { return filter; } set { filter = value; } }
    }
    public class QuickFilterModel_Numeric : NotifyBase
    {
        string type;
        int value;
        int filter;
        public string Type { get { return type; } set { type = value; } }
        public int Value { get { return value; } set { this.value = value; } }
        public int Filter { get { return filter; } set { filter = value; } }
    }
    public class QuickFilterModel_Type : NotifyBase
    {
        string type;
        string value;
        /// <summary>
        /// Sort and filter are separate integer codes for the same entry.
        /// </summary>
        int sort, filter;
        public string Type { get { return type; } set { type = value; } }
        public string Value { get { return value; } set { this.value = value; } }
        public int Sort { get { return sort; } set { sort = value; } }
        public int Filter { get { return filter; } set { filter = value; } }
    }
}
