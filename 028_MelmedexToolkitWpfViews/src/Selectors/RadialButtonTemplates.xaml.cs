#region Using Directives

using System.Windows;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Selectors
{
    /// <summary>
    /// Defines the system wide shared template selector module resource dictionary.
    /// </summary>
    public partial class RadialButtonTemplates : ResourceDictionary
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialButtonTemplates"/> class.
        /// </summary>
        public RadialButtonTemplates()
        {
            // Loads the XAML markup that holds the radial button templates; the dictionary stays
            // empty without this call.
            InitializeComponent();
        }

        #endregion
    }
}
