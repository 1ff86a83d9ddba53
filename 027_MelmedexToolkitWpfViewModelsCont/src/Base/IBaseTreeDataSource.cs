namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.Collections;
    using System.ComponentModel;

    /// <summary>
    /// Non-generic declaration of a data source for a tree.
    /// Its purpose is implementation agnostic type evaluation.
    /// </summary>
    public interface IBaseTreeDataSource : INotifyPropertyChanged, IBaseTreeMenuSource
    {
        /// <summary>
        /// Gets or sets data source selection object.
        /// </summary>
        IEnumerable Selection { get; set; }

        /// <summary>
        /// Gets or sets data source alternate selection object.
        /// </summary>
        IEnumerable AltSelection { get; set; }

        /// <summary>
        /// Gets or sets data source preselection object.
        /// </summary>
        IEnumerable PreSelection { get; set; }

        /// <summary>
        /// Gets or sets data source double click selection object.
        /// </summary>
        IEnumerable DoubleClickSelection { get; set; }
        
        /// <summary>
        /// Gets or sets indication of whether data source item selection is enabled.
        /// </summary>
        bool IsSelectionEnabled { get; set; }
        
        /// <summary>
        /// Gets or sets indication of whether data source item alternate selection is enabled.
        /// </summary>
        bool IsAltSelectionEnabled { get; set; }
        
        /// <summary>
        /// Gets or sets indication of whether data source item double click selection is enabled.
        /// </summary>
        bool IsDoubleClickSelectionEnabled { get; set; }
    }
}
