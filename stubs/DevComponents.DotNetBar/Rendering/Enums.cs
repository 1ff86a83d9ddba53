// Stand-in for the enumerations of DevComponents.DotNetBar.Rendering (ribbon suite, no registry serves it) that the
// program names: the color schemes of the renderer.
namespace DevComponents.DotNetBar.Rendering
{
    public enum eOffice2007ColorScheme
    {
        Blue,
        Black,
        Silver,
        VistaGlass
    }

    public enum eOffice2010ColorScheme
    {
        Blue,
        Black,
        Silver
    }
}
