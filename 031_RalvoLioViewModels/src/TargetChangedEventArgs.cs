using System;
using System.Windows;

namespace RalvoLio.ViewModels
{
    /// <summary>Event arg that identified bounds target have changed</summary>
    public class TargetChangedEventArgs : EventArgs
    {
        /// <summary>Gets the target bounds</summary>
        public readonly Rect Bounds;
        /// <summary>Constructs a new TargetChangedEventArgs</summary>
        /// <param name="rect">The target bounds</param>
        public TargetChangedEventArgs(Rect rect)
        {
            // Bounds is a readonly field of the Rect struct type, so handlers get their own copy
            // and cannot change the value that was raised.
            Bounds = rect;
        }
    }
}
