/*
 * Makes a data grid's column header row create MelmedexDataGridColumnHeader containers and look up
 * its default style by this class's own type.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.Table
{
    /// <summary>
    /// Custom DataGridColumnHeadersPresenter.
    /// </summary>
    public class MelmedexDataGridColumnHeadersPresenter : DataGridColumnHeadersPresenter
    {
        static MelmedexDataGridColumnHeadersPresenter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexDataGridColumnHeadersPresenter), new FrameworkPropertyMetadata(typeof(MelmedexDataGridColumnHeadersPresenter)));
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MelmedexDataGridColumnHeader();
        }

        /// <summary>
        /// An item that is already a MelmedexDataGridColumnHeader is used as its own container
        /// rather than wrapped in a new one.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MelmedexDataGridColumnHeader;
        }
    }
}
