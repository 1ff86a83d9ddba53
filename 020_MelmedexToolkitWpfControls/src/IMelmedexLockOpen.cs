namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// A popup-like control that its content can keep open (while a nested editor or dialog is in use).
    /// </summary>
    public interface IMelmedexLockOpen
    {
        /// <summary>
        /// Gets or sets whether the control stays open whatever would otherwise close it.
        /// </summary>
        bool LockOpen { get; set; }
    }
}
