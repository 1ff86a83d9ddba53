// Stand-in for DevComponents.AdvTree.MarkupLinkClickEventArgs (tree control of the ribbon suite, no registry serves
// it): a click on a link in a cell's text: its name and its address.
using System;

namespace DevComponents.AdvTree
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
