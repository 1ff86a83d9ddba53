/*
 * Shows a StyleContainer of T, built from the same view model, resources and appearance arguments,
 * as a window's entire content.
 */
using System.ComponentModel;
using System.Windows;
using RalvoLio.ViewModels;

namespace RalvoLio.Controls.Generic
{
    public class StyleContainerWindow<T> : Window where T : FrameworkElement, new()
    {
        public StyleContainerWindow(INotifyPropertyChanged viewModel, IResourceManagerViewModel resources, IAppearanceManagerViewModel appearance)
        {
            Content = new StyleContainer<T>(viewModel, resources, appearance);
        }
    }
}
