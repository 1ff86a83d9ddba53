using System;
using System.Windows;

using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// Represents the generic resources dictionary.
    /// </summary>
    public partial class Generic : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Generic"/> class.
        /// </summary>
        public Generic()
        {
            // The theme is merged before InitializeComponent so resources declared in this
            // dictionary can refer to theme resources.
            Uri themeResource = "Themes/Theme.xaml".CreateVersionedPack("Melmedex.Toolkit.Wpf.Styles");
            ResourceDictionary themeDictionary = new ResourceDictionary() { Source = themeResource };
            MergedDictionaries.Add(themeDictionary);

            InitializeComponent();
        }
    }
}
