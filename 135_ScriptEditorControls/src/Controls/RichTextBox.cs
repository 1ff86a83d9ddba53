/*
 * Subclasses the WPF RichTextBox so that Return and Tab are accepted and both scroll bars are
 * visible by default. The first use of the type also turns on Actipro native themes. Each instance
 * adds a local implicit ScrollViewer style based on the Actipro shared scroll viewer style.
 */
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Themes;

namespace ScriptEditorControls.Controls
{
    public class RichTextBox : System.Windows.Controls.RichTextBox
    {
        static RichTextBox()
        {
            AcceptsReturnProperty.OverrideMetadata(typeof(RichTextBox), new FrameworkPropertyMetadata(true));
            AcceptsTabProperty.OverrideMetadata(typeof(RichTextBox), new FrameworkPropertyMetadata(true));
            HorizontalScrollBarVisibilityProperty.OverrideMetadata(typeof(RichTextBox),
                new FrameworkPropertyMetadata(ScrollBarVisibility.Visible));
            VerticalScrollBarVisibilityProperty.OverrideMetadata(typeof(RichTextBox),
                new FrameworkPropertyMetadata(ScrollBarVisibility.Visible));
            // This is set in the static constructor, so it runs once and changes the ThemeManager
            // setting for the whole application.
            ThemeManager.AreNativeThemesEnabled = true;
        }

        public RichTextBox()
        {
            // Without the shared key, the box keeps the default ScrollViewer look.
            if (SharedResourceKeys.ScrollViewerStyleKey == null) return;
            Style scrollViewerStyle = new Style
            {
                TargetType = typeof(ScrollViewer),
                BasedOn = (Style)FindResource(SharedResourceKeys.ScrollViewerStyleKey)
            };
            // Keying the style by type makes it the implicit style for the ScrollViewer inside
            // this box's template.
            Resources.Add(typeof(ScrollViewer), scrollViewerStyle);
        }
    }
}
