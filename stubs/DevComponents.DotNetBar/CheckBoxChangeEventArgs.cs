// Stand-in for DevComponents.DotNetBar.CheckBoxChangeEventArgs (ribbon suite, no registry serves it): the new state
// of a check box item and where the change came from; a CheckedChanging handler may cancel it.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

    public class CheckBoxChangeEventArgs : CancelEventArgs
    {
        public CheckBoxChangeEventArgs(bool newChecked, eEventSource source)
        {
            NewChecked = newChecked;
            EventSource = source;
        }

        public bool NewChecked { get; }

        public eEventSource EventSource { get; }
    }
}
