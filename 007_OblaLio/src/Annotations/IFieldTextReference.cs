/*
 * Describes a text reference backed by a field. It holds a raw value, a string value and a format,
 * can belong to an owner field, and reports whether it is out of date.
 */
namespace OblaLio.Annotations
{
  using OblaLio;

  public interface IFieldTextReference : ITextReference, IDebugPrint, IDebugToString
  {
    bool AutoUpdate { get; set; }

    bool IsOutOfDate { get; }

    string Value { get; set; }

    object RawValue { get; set; }

    IFieldFormat Format { get; set; }

    IFieldTextReference Owner { get; set; }

    IEvalContext Context { get; }

    bool Compare(IFieldTextReference other);
  }
}
