using System.Windows.Forms;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Provides a mechanism for adding an options page through an add-in.
    /// </summary>
    public abstract class OptionsPage : KeepAliveObject
    {
        /// <summary>
        /// The command that shows this options page.
        /// </summary>
        public abstract Command Command { get; }

        /// <summary>
        /// Creates the control shown on the page.
        /// </summary>
        public abstract Control CreateControl();

        /// <summary>
        /// Called when the page is shown, to load the settings into the control.
        /// </summary>
        public virtual void OnLoad(Control control)
        {
        }

        /// <summary>
        /// Called when the options are accepted, to save the settings from the control.
        /// </summary>
        public virtual void OnSave(Control control)
        {
        }

        protected OptionsPage()
        {
        }
    }
}
