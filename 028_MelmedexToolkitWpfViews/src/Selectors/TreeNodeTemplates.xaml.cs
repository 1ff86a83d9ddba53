#region Using Directives

using System.Windows;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Selectors
{
    /// <summary>
    /// Defines the shared template selector module resource dictionary.
    /// </summary>
    public partial class TreeNodeTemplates : ResourceDictionary
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeNodeTemplates"/> class.
        /// </summary>
        public TreeNodeTemplates()
        {
            // Loads the XAML markup that holds the tree node templates; the dictionary stays empty
            // without this call.
            InitializeComponent();
        }

        #endregion
    }
}
