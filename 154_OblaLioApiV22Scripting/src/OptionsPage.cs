using System.Windows.Forms;

namespace OblaLio.Api.V22
{
    /// <summary>
    /// An add-in's page in the program's settings dialog, as V19's OptionsPage is written.
    /// </summary>
    public abstract class OptionsPage : KeepAliveObject
    {
        private Control control;

        /// <summary>
        /// The command that names the page and gives its text and hint.
        /// </summary>
        public abstract Command Command { get; }

        /// <summary>
        /// Creates the control shown in the page.
        /// </summary>
        public abstract Control CreateControl();

        /// <summary>
        /// True when the page sizes itself to its control; false when the control fills the page.
        /// </summary>
        public virtual bool AutoSize { get { return false; } }

        /// <summary>
        /// The section of the settings dialog in which the page is listed.
        /// </summary>
        public virtual OptionsPageSection Section { get { return OptionsPageSection.Default; } }

        /// <summary>
        /// Called before the page's control is shown: the control is set from the stored values.
        /// </summary>
        public virtual void OnLoad(Control control)
        {
        }

        /// <summary>
        /// Called when the user accepts the settings: the control's values are stored.
        /// </summary>
        public virtual void OnSave(Control control)
        {
        }

        protected OptionsPage()
        { }

        internal Control CreatePageControl()
        {
            control = CreateControl();
            if (control != null)
            {
                control.Disposed += (a, b) => control = null;
                try
                {
                    control.BackColor = System.Drawing.Color.Transparent;
                }
                catch (System.ArgumentException)
                {
                }
            }
            return control;
        }

        internal void Load()
        {
            if (control != null)
                OnLoad(control);
        }

        internal void Save()
        {
            if (control != null)
                OnSave(control);
        }
    }
}
