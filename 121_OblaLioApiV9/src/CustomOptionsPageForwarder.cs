using System.Windows.Forms;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Host-side options page adapter. It keeps the last control the page created, so Load and
    /// Save pass that control back to the page; once the control is disposed they do nothing.
    /// </summary>
    internal class CustomOptionsPageForwarder : OblaLio.ICustomOptionsPage
    {
        readonly OptionsPage page;
        Control control;

        public CustomOptionsPageForwarder(OptionsPage page)
        {
            // Sponsors the page while the host holds this adapter.
            Api.KeepAlive(page, true);
            this.page = page;
        }

        public string CommandName
        {
            get { return page.Command.Name; }
        }

        public AutoSizeStyle AutoSize
        {
            get { return AutoSizeStyle.FillSpace; }
        }

        public bool IsFileOptionsPage
        {
            get { return false; }
        }

        public Control GetPageControl()
        {
            control = page.CreateControl();
            if (control != null)
            {
                control.Disposed += (a, b) => control = null;
                control.BackColor = System.Drawing.Color.Transparent;
            }
            return control;
        }

        public void Load(Control control)
        {
            if (this.control != null)
                page.OnLoad(this.control);
        }

        public void Save(Control control)
        {
            if (this.control != null)
                page.OnSave(this.control);
        }

        public void Refresh(Control control)
        {
        }
    }
}
