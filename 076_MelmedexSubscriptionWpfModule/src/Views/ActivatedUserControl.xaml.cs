/*
 * Code-behind for a user control that loads its XAML and offers a PropertyChanged event, with a
 * protected helper that raises it for a given property name.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace Melmedex.Subscription.Wpf.Module.Views
{
    public partial class ActivatedUserControl: UserControl, INotifyPropertyChanged
    {
        public ActivatedUserControl()
        {
            this.InitializeComponent();
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
