using System.Windows;
using System.Windows.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.Table
{
    /// <summary>
    /// Helper control for the Melmedex data grid.
    /// </summary>
    public class MelmedexDataGridCellsPresenter : DataGridCellsPresenter
    {
        #region Constructor

        static MelmedexDataGridCellsPresenter()
        {
            // Makes the theme style keyed by this presenter apply instead of the base
            // DataGridCellsPresenter style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexDataGridCellsPresenter), new FrameworkPropertyMetadata(typeof(MelmedexDataGridCellsPresenter)));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a container that is used to display or edit the specified item.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Cells are generated as MelmedexDataGridCell so that their own default style applies
            // to every cell in the row.
            return new MelmedexDataGridCell();
        }

        /// <summary>
        /// Determines the type of container that is used to display or edit the specified item.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // A MelmedexDataGridCell placed directly in the items is used as its own container,
            // not wrapped.
            return item is MelmedexDataGridCell;
        }

        #endregion
    }
}
