/*
 * Indicator tag for location marks that reports the "Save Location Indicator" classification type.
 * Unlike the error tag, it registers no highlighting style in this class, and it supplies no
 * margin glyph.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using System.Windows;

namespace ScriptEditorControls.ActiproExtensions.Tags
{
    public class LocationMarkTag : IndicatorClassificationTagBase
    {
        private static readonly IClassificationType SaveLocationIndicatorClassificationType;

        static LocationMarkTag()
        {
            SaveLocationIndicatorClassificationType = new ClassificationType("Save Location Indicator");
        }

        /// <summary>
        /// All instances share the single type created in the static constructor.
        /// </summary>
        public override IClassificationType ClassificationType => SaveLocationIndicatorClassificationType;

        public override FrameworkElement CreateGlyph(IEditorViewLine viewLine, TagSnapshotRange<IIndicatorTag> tagRange, Rect bounds)
        {
            return null;
        }
    }
}
