// Stand-in for DevComponents.DotNetBar.Office2007StartButton (ribbon suite, no registry serves it): the application
// button at the corner of the ribbon, in the ribbon's look: an application button.
namespace DevComponents.DotNetBar
{
    public class Office2007StartButton : ApplicationButton
    {
        /// <summary>Whether the button opens a backstage view instead of a menu.</summary>
        public bool BackstageTabEnabled { get; set; }
    }
}
