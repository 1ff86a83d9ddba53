namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.Collections.Generic;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// Implementation of a data source menu.
    /// This is the non-generic support declaration support for <see cref="IBaseTreeDataSource"/>.
    /// </summary>
    public interface IBaseTreeMenuSource
    {
        /// <summary>
        /// Gets menu for the specified tree.
        /// </summary>
        /// <returns>Menu for the tree to implement.</returns>
        IEnumerable<IOptionContextMenuBaseViewModel> GetMenu();
    }
}
