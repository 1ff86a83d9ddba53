using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Styles.Themes
{
    /// <summary>
    /// Interaction logic for the Themes dictionary.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class Themes : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Themes" /> class.
        /// </summary>
        public Themes()
        {
            // InitializeComponent loads the paired XAML into this dictionary. Without it the
            // dictionary stays empty and supplies no theme resources.
            InitializeComponent();
        }
    }
}
