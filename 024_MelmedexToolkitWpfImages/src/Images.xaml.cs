using System.Windows;

namespace Melmedex.Toolkit.Wpf.Images
{
    /// <summary>
    /// Interaction logic for Images.xaml.
    /// </summary>
    public partial class Images : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Images"/> class.
        /// </summary>
        public Images()
        {
            // Loads the resource entries defined in the matching XAML file.
            InitializeComponent();
        }
    }
}
