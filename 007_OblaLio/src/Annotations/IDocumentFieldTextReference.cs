/*
 * Defines a field text reference whose field is identified by a settable document property name.
 */
namespace OblaLio.Annotations
{
  using OblaLio;

  public interface IDocumentFieldTextReference : IFieldTextReference, ITextReference, IDebugPrint, IDebugToString
  {
    DocumentPropertyName FieldName { get; set; }
  }
}
