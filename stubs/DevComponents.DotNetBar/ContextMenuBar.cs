// Stand-in for DevComponents.DotNetBar.ContextMenuBar (ribbon suite, no registry serves it): a bar that holds the
// context menus (buttons whose sub-items are the menu) of the controls it serves.
namespace DevComponents.DotNetBar
{
    public class ContextMenuBar : Bar
    {
    }
}
