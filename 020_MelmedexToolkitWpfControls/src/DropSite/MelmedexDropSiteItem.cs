using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.DropSite
{
    /// <summary>
    /// An item of a drop site (an image and a caption where things are dropped), styled by the toolkit's theme.
    /// </summary>
    public class MelmedexDropSiteItem : ContentControl
    {
        static MelmedexDropSiteItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexDropSiteItem), new FrameworkPropertyMetadata(typeof(MelmedexDropSiteItem)));
        }
    }
}
