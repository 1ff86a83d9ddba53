/*
 * A row header whose default style is looked up by this type's own key rather than by
 * DataGridRowHeader's.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.Table
{
    public class MelmedexDataGridRowHeader : DataGridRowHeader
    {
        static MelmedexDataGridRowHeader()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexDataGridRowHeader), new FrameworkPropertyMetadata(typeof(MelmedexDataGridRowHeader)));
        }
    }
}
