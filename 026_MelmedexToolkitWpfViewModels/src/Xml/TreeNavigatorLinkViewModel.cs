/*
 * Row view model for one navigator link, shown without a check box, whose text follows the node it
 * currently displays.
 */
using System.ComponentModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml;
using Melmedex.Toolkit.Wpf.ViewModels.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Xml
{
    internal class TreeNavigatorLinkViewModel : OptionTreeNodeViewModel, ITreeNavigatorLinkViewModel
    {
        private ITreeNavigatorLinkNode _node;

        public TreeNavigatorLinkViewModel()
        {
            // Listening to its own PropertyChanged lets a recycled row refresh its text whenever
            // Node is reassigned.
            PropertyChanged += OnNodeChanged;

            ShowCheck = false;
        }

        public ITreeNavigatorLinkNode Node
        {
            get => _node;
            set => SetProperty(ref _node, value, nameof(Node));
        }

        private void OnNodeChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName != nameof(Node))
            {
                return;
            }

            Text = Node.Name;
        }
    }
}
