using OblaLio.Api.V13.Internal;
using System.Windows.Forms;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Provides a mechanism for adding a OblaLio options page through an
    /// add-in.
    /// </summary>
    public abstract class OptionsPage : KeepAliveObject, IOptionsPage
    {
        /// <summary>
        /// Last control created; cleared when it is disposed, so Load and Save then do nothing.
        /// </summary>
        private Control control;
        /// <summary>
        /// Creates a type-safe reference to this options page.  This
        /// reference is necessary when doing programmatic show
        /// commands.
        /// </summary>
        public abstract Command Command { get; }
        public abstract Control CreateControl();
        public virtual void OnLoad(Control control)
        {
        }
        public virtual void OnSave(Control control)
        {
        }

        protected OptionsPage()
        { }

        /// <summary>
        /// Stores the control so Load and Save can pass it back to OnLoad and OnSave; a null
        /// control is still wrapped and returned.
        /// </summary>
        ControlCaddy IOptionsPage.CreateControl()
        {
            control = CreateControl();
            if (control != null)
            {
                control.Disposed += (a, b) => control = null;
                // Transparent background, likely to blend with the host page.
                try
                {
                    control.BackColor = System.Drawing.Color.Transparent;
                }
                catch (System.ArgumentException)
                {
                }
            }
            return ControlCaddy.FromControl(control);
        }
        void IOptionsPage.Load()
        {
            if (control != null)
                OnLoad(control);
        }
        void IOptionsPage.Refresh()
        {
        }
        void IOptionsPage.Save()
        {
            if (control != null)
                OnSave(control);
        }
    }
}
