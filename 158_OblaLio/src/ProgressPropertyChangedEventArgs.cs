using System;

namespace OblaLio
{
    /// <summary>
    /// Data of a change of the tracking's display: only what changed is set, the rest is null.
    /// </summary>
    public class ProgressPropertyChangedEventArgs : EventArgs
    {
        public ProgressPropertyChangedEventArgs(bool? showPopup, string title)
        {
            ShowPopup = showPopup;
            Title = title;
        }

        public bool? ShowPopup { get; private set; }
        public string Title { get; private set; }
    }
}
