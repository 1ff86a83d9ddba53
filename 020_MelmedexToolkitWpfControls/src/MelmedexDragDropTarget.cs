/*
 * A content control that serves as the list's empty-drop placeholder; it only registers its own
 * default style key, so the theme supplies its look.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    public class MelmedexDragDropTarget : ContentControl
    {
        static MelmedexDragDropTarget()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexDragDropTarget), new FrameworkPropertyMetadata(typeof(MelmedexDragDropTarget)));
        }
    }
}
