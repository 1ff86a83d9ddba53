// Stand-in for DevComponents.DotNetBar.ApplicationButton (ribbon suite, no registry serves it): the application
// button among a ribbon's items, a button that opens the application menu of its sub-items.
namespace DevComponents.DotNetBar
{
    public class ApplicationButton : ButtonItem
    {
        public ApplicationButton()
        {
            AutoExpandOnClick = true;
        }
    }
}
