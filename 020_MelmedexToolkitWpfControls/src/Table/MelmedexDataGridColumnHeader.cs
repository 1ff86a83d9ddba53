using System.Windows;
using System.Windows.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.Table
{
    /// <summary>
    /// Represents a column header in the Melmedex data grid.
    /// </summary>
    public class MelmedexDataGridColumnHeader : DataGridColumnHeader
    {
        #region Constructor

        static MelmedexDataGridColumnHeader()
        {
            // Makes the theme style keyed by MelmedexDataGridColumnHeader apply instead of the
            // base DataGridColumnHeader style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexDataGridColumnHeader), new FrameworkPropertyMetadata(typeof(MelmedexDataGridColumnHeader)));
        }

        #endregion
    }
}
