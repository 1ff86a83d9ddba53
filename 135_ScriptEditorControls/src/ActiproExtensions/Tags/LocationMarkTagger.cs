/*
 * Supplies LocationMarkTag indicators for a document under the key "LocationMarkIndicator",
 * ordered before the "Token" tagger, with the same base arguments as ErrorIndicatorTagger.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Text.Utility;

namespace ScriptEditorControls.ActiproExtensions.Tags
{
    public class LocationMarkTagger : IndicatorClassificationTaggerBase<LocationMarkTag>
    {
        public LocationMarkTagger(ICodeDocument document) : base("LocationMarkIndicator", new[] { new Ordering("Token", OrderPlacement.Before) }, document, true) { }
    }
}
