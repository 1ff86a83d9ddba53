using OblaLio.UserInterface;
using OblaLio.Api.V13.Internal;
using System.Windows.Forms;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Host-side options page adapter; the host's control arguments are ignored and the page uses
    /// its own stored control.
    /// </summary>
    internal class CustomOptionsPageForwarder : OblaLio.ICustomOptionsPage
    {
        readonly OptionsPage page;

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
            // A V13 page has no size style of its own: it fills the space the dialog gives it.
            get { return AutoSizeStyle.FillSpace; }
        }
        public bool IsFileOptionsPage
        {
            // A V13 page has no section of its own: it is never one of the file options pages.
            get { return false; }
        }

        public Control GetPageControl()
        {
            // Goes through the interface so the control is recorded for later Load and Save.
            return ((IOptionsPage)page).CreateControl().ToControl();
        }

        public void Load(Control control)
        {
            ((IOptionsPage)page).Load();
        }

        public void Save(Control control)
        {
            ((IOptionsPage)page).Save();
        }

        public void Refresh(Control control)
        {
            ((IOptionsPage)page).Refresh();
        }
    }
}
