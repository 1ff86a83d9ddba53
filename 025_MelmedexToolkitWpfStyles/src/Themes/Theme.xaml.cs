using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Styles.Themes
{
    /// <summary>
    /// Interaction logic for the Theme dictionary.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class Theme : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Theme" /> class.
        /// </summary>
        public Theme()
        {
            // InitializeComponent loads the paired XAML into this dictionary. Without it the
            // dictionary stays empty and supplies no theme resources.
            InitializeComponent();
        }
    }
}
