/*
 * Wraps a tree data source of T in a bindable option; Source starts null and is replaced whole
 * through SetProperty, with no loading or validation here.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Tree;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionVirtualizedTreeViewModel<T> : OptionBaseViewModel, IOptionVirtualizedTreeViewModel<T>
    {
        private ITreeDataSource<T> _source;
        public ITreeDataSource<T> Source
        {
            get
            {
                return _source;
            }
            set
            {
                SetProperty(ref _source, value);
            }
        }
    }
}
