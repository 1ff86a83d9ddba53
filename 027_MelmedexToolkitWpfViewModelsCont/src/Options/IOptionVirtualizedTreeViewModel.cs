using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Tree;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// The <see cref="IOptionVirtualizedTreeViewModel{T}"/> interface defines the properties for a virtualized tree view option.
    /// </summary>
    /// <typeparam name="T">Type of view model from the <see cref="ITreeDataSource{T}"/>.</typeparam>
    public interface IOptionVirtualizedTreeViewModel<T> : IOptionVirtualizedTreeBaseViewModel,
                                                          IOptionBaseViewModel,
                                                          IBaseAutomatableViewModel
    {
        /// <summary>
        /// Gets or sets the <see cref="ITreeDataSource{T}"/>.
        /// </summary>
        ITreeDataSource<T> Source { get; set; }
    }
}
