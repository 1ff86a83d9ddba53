using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// A tree item that pairs a single Node with a list of child options, plus its expanded state.
    /// </summary>
    public class OptionTreeItemContainerViewModel : OptionBaseViewModel, IOptionTreeItemContainerViewModel
    {
        private IOptionBaseViewModel _node;
        private bool _expanded;
        /// <summary>
        /// The children list starts empty rather than null, so a leaf item can be bound without
        /// extra setup.
        /// </summary>
        private ObservableCollection<IOptionBaseViewModel> _children = new ObservableCollection<IOptionBaseViewModel>();

        /// <summary>
        /// Gets or sets the node.
        /// </summary>
        public IOptionBaseViewModel Node
        {
            get { return _node; }
            set { SetProperty(ref _node, value); }
        }

        /// <summary>
        /// Gets or sets the children.
        /// </summary>
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            get { return _children; }
            // The property is named Options even though its field is _children; binding paths have
            // to use Options.
            set { SetProperty(ref _children, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether expanded.
        /// </summary>
        public bool Expanded
        {
            get { return _expanded; }
            set { SetProperty(ref _expanded, value); }
        }
    }
}
