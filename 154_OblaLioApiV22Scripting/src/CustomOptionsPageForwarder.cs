using OblaLio.UserInterface;
using System.Windows.Forms;

namespace OblaLio.Api.V22
{
    /// <summary>
    /// Host-side options page adapter, as V19's; the host's control arguments are ignored and the
    /// page uses its own stored control.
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
            // AutoSize false maps to FillSpace.
            get { return page.AutoSize ? AutoSizeStyle.AutoSize : AutoSizeStyle.FillSpace; }
        }
        public bool IsFileOptionsPage
        {
            get { return page.Section == OptionsPageSection.FileOptions; }
        }

        public Control GetPageControl()
        {
            return page.CreatePageControl();
        }

        public void Load(Control control)
        {
            page.Load();
        }

        public void Save(Control control)
        {
            page.Save();
        }

        public void Refresh(Control control)
        {
            // The page has no refresh of its own in this version: the stored values are read again.
            page.Load();
        }
    }
}
