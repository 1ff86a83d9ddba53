/*
 * Builds the theme dictionary by merging the resource dictionary at a pack URI made by
 * CreateVersionedPack for the styles assembly, and adds it before InitializeComponent loads this
 * dictionary's XAML.
 */
using System;
using System.Windows;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Themes
{
    public partial class Generic : ResourceDictionary
    {
        public Generic()
        {
            Uri source = UriExtensions.CreateVersionedPack("Themes/Theme.xaml", "Melmedex.Toolkit.Wpf.Styles");
            ResourceDictionary dictionary = new ResourceDictionary() { Source = source };

            MergedDictionaries.Add(dictionary);

            InitializeComponent();
        }
    }
}
