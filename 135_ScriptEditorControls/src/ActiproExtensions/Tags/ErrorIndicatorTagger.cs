/*
 * Supplies ErrorIndicatorTag indicators for a document under the key "ErrorIndicator", ordered
 * before the "Token" tagger.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Text.Utility;

namespace ScriptEditorControls.ActiproExtensions.Tags
{
    public class ErrorIndicatorTagger : IndicatorClassificationTaggerBase<ErrorIndicatorTag>
    {
        public ErrorIndicatorTagger(ICodeDocument document) : base("ErrorIndicator", new [] { new Ordering("Token", OrderPlacement.Before) }, document, true) { }
    }
}
