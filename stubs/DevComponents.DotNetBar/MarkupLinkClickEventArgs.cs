// Stand-in for DevComponents.DotNetBar.MarkupLinkClickEventArgs (ribbon suite, no registry serves it): a click on a
// link in an item's text: its name and its address.
using System;

namespace DevComponents.DotNetBar
{
    public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);

    public class MarkupLinkClickEventArgs : EventArgs
    {
        public MarkupLinkClickEventArgs(string name, string href)
        {
            Name = name;
            HRef = href;
        }

        public string Name { get; }

        public string HRef { get; }
    }
}
