#region Using Directives

using System.Windows;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Selectors
{
    /// <summary>
    /// Defines the shared template selector module resource dictionary.
    /// </summary>
    public partial class StackedMenuTemplates : ResourceDictionary
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StackedMenuTemplates"/> class.
        /// </summary>
        public StackedMenuTemplates()
        {
            // Loads the XAML markup that holds the stacked menu templates; the dictionary stays
            // empty without this call.
            InitializeComponent();
        }

        #endregion
    }
}
