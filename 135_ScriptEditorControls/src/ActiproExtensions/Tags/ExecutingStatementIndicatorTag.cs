/*
 * A current-statement indicator tag that swaps in its own classification type, "Custom Indicator".
 * The static constructor registers its style once; all other behaviour is inherited from
 * CurrentStatementIndicatorTag.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using System.Windows.Media;

namespace ScriptEditorControls.ActiproExtensions.Tags
{
    public class ExecutingStatementIndicatorTag : CurrentStatementIndicatorTag
    {
        private static readonly IClassificationType ExecutingStatementIndicatorClassificationType;

        static ExecutingStatementIndicatorTag()
        {
            ExecutingStatementIndicatorClassificationType = new ClassificationType("Custom Indicator");

            // Create resources
            var yellowPenBrush = new SolidColorBrush(Color.FromArgb(255, 0, 64, 0));
            // An alpha of 64 out of 255 makes the yellow background roughly a quarter opaque, so
            // the text and any highlighting beneath it show through.
            var yellowBrush = new SolidColorBrush(Color.FromArgb(64, 255, 255, 0));
            yellowPenBrush.Freeze();
            yellowBrush.Freeze();
            var customTagStyle = new HighlightingStyle
            {
                Background = yellowBrush,
                Foreground = yellowPenBrush,
            };
            AmbientHighlightingStyleRegistry.Instance?.Register(ExecutingStatementIndicatorClassificationType, customTagStyle);
        }

        public override IClassificationType ClassificationType => ExecutingStatementIndicatorClassificationType;
    }
}
