// Stand-in for DevComponents.DotNetBar.Office2007StartButton (ribbon suite, no registry serves it): the application
// button at the corner of the ribbon: a button that opens the application menu.
namespace DevComponents.DotNetBar
{
    public class Office2007StartButton : ButtonItem
    {
        public Office2007StartButton()
        {
            AutoExpandOnClick = true;
        }

        /// <summary>Whether the button opens a backstage view instead of a menu.</summary>
        public bool BackstageTabEnabled { get; set; }
    }
}
