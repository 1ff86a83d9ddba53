// Stand-in for DevComponents.DotNetBar.BarUtilities (ribbon suite, no registry serves it): makes bars.
namespace DevComponents.DotNetBar
{
    public static class BarUtilities
    {
        /// <summary>A new bar that holds documents: a dock bar whose items are dock tabs.</summary>
        public static Bar CreateDocumentBar()
        {
            return new Bar
            {
                LayoutType = eLayoutType.DockContainer,
                DockSide = eDockSide.Document,
                BarType = eBarType.DockWindow,
                CanDockDocument = true,
            };
        }
    }
}
