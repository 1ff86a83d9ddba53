// Stand-in for DevComponents.DotNetBar.RibbonPredefinedColorSchemes (ribbon suite, no registry serves it): switches the
// renderer to a predefined color scheme.
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    public static class RibbonPredefinedColorSchemes
    {
        /// <summary>Gives the global renderer a new color table of the scheme.</summary>
        public static void ChangeOffice2007ColorTable(eOffice2007ColorScheme scheme)
        {
            if (!(GlobalManager.Renderer is Office2007Renderer renderer))
            {
                renderer = new Office2007Renderer();
                GlobalManager.Renderer = renderer;
            }
            renderer.ColorTable = new Office2007ColorTable(scheme, System.Drawing.Color.Empty);
        }
    }
}
