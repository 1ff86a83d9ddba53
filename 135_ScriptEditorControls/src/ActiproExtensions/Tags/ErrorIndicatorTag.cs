/*
 * Indicator tag whose highlighting uses a salmon background with a dark foreground. The static
 * constructor creates the "Error Indicator" classification type and registers that style once, and
 * every instance reports this same type. No glyph is supplied for the indicator margin.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using System.Windows;
using System.Windows.Media;

namespace ScriptEditorControls.ActiproExtensions.Tags
{
    public class ErrorIndicatorTag : IndicatorClassificationTagBase
    {
        private static readonly IClassificationType ErrorIndicatorClassificationType;

        static ErrorIndicatorTag()
        {
            ErrorIndicatorClassificationType = new ClassificationType("Error Indicator");

            // Salmon is a System.Drawing colour, so its ARGB channels are copied into a WPF colour
            // for the brush.
            var backgroundColor = System.Drawing.Color.Salmon;
            var yellowPenBrush = new SolidColorBrush(Color.FromArgb(255, 0, 64, 0));
            var yellowBrush = new SolidColorBrush(Color.FromArgb(backgroundColor.A, backgroundColor.R, backgroundColor.G, backgroundColor.B));
            // Frozen brushes cannot be changed afterwards and can be shared across threads and by
            // every tag that uses the style.
            yellowPenBrush.Freeze();
            yellowBrush.Freeze();
            var customTagStyle = new HighlightingStyle
            {
                Background = yellowBrush,
                Foreground = yellowPenBrush,
            };
            AmbientHighlightingStyleRegistry.Instance?.Register(ErrorIndicatorClassificationType, customTagStyle);
        }

        public override IClassificationType ClassificationType => ErrorIndicatorClassificationType;

        public override FrameworkElement CreateGlyph(IEditorViewLine viewLine, TagSnapshotRange<IIndicatorTag> tagRange, Rect bounds)
        {
            // Returning null supplies no glyph element for the margin.
            return null;
        }
    }
}
