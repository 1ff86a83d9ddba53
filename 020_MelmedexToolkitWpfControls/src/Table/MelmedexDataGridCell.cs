using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Table
{
    /// <summary>
    /// Helper control for the Melmedex data grid.
    /// </summary>
    public class MelmedexDataGridCell : DataGridCell
    {
        #region Constructor

        static MelmedexDataGridCell()
        {
            // Makes the theme style keyed by MelmedexDataGridCell apply instead of the base
            // DataGridCell style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexDataGridCell), new FrameworkPropertyMetadata(typeof(MelmedexDataGridCell)));
        }

        #endregion
    }
}
