/*
 * Declares a field text reference that names a custom document property and a field document, both
 * settable.
 */
namespace OblaLio.Annotations
{
    public interface ICustomDocumentFieldTextReference : IFieldTextReference, ITextReference, IDebugPrint, IDebugToString
    {
        CustomDocumentProperty Property { get; set; }

        IDocument FieldDocument { get; set; }
    }
}
