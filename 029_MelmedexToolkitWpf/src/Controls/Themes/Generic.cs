/*
 * Merges the resource dictionary loaded from the URI that UriExtensions.CreateVersionedPack builds
 * for Default.xaml, then calls InitializeComponent to load this dictionary's own XAML.
 */
using System;
using System.Windows;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Themes {
    public partial class Generic : ResourceDictionary {
        
        public Generic() {
            Uri styleUri = UriExtensions.CreateVersionedPack("Default.xaml", "Melmedex.Toolkit.Wpf.Views.Styles");
            ResourceDictionary styles = new ResourceDictionary { Source = styleUri };
            MergedDictionaries.Add(styles);
            InitializeComponent();
        }
    }
}
