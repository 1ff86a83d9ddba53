// Stand-in for DevComponents.DotNetBar.LocalizeEventArgs (ribbon suite, no registry serves it): a request for the
// text of one of the suite's own strings; a handler sets LocalizedValue and Handled to replace the default text.
using System;

namespace DevComponents.DotNetBar
{
    public class LocalizeEventArgs : EventArgs
    {
        public LocalizeEventArgs(string key, string localizedValue)
        {
            Key = key;
            LocalizedValue = localizedValue;
        }

        public string Key { get; }

        public string LocalizedValue { get; set; }

        public bool Handled { get; set; }
    }
}
