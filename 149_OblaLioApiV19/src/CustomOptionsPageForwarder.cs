/*
 * Exposes an add-in OptionsPage to OblaLio as a custom options page. It maps the page's settings
 * to OblaLio's values and routes control creation, load, save and refresh through the page's
 * explicit IOptionsPage members.
 */
using OblaLio.UserInterface;
using OblaLio.Api.V19.Internal;
using System.Windows.Forms;

namespace OblaLio.Api.V19
{
    internal class CustomOptionsPageForwarder : OblaLio.ICustomOptionsPage
    {
        readonly OptionsPage page;

        public CustomOptionsPageForwarder(OptionsPage page)
        {
            Api.KeepAlive(page, true);
            this.page = page;
        }
        public string CommandName
        {
            get { return page.Command.Name; }
        }
        public AutoSizeStyle AutoSize
        {
            // A true AutoSize maps to AutoSizeStyle.AutoSize, and the default false maps to
            // FillSpace.
            get { return page.AutoSize ? AutoSizeStyle.AutoSize : AutoSizeStyle.FillSpace; }
        }
        public bool IsFileOptionsPage
        {
            get { return page.Section == OptionsPageSection.FileOptions; }
        }

        public Control GetPageControl()
        {
            return ((IOptionsPage)page).CreateControl().ToControl();
        }

        /// <summary>
        /// The page works on the control it kept from CreateControl rather than on the argument, so
        /// nothing happens once that control has been disposed.
        /// </summary>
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
