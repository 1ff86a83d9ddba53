/*
 * Describes a field text reference built from a formula string. Strings and other fields are
 * inserted into it, it can be rebuilt from a mixed list of parts, and it exposes the fields it
 * references.
 */
namespace OblaLio.Annotations
{
  using System.Collections.Generic;
  using OblaLio;

  public interface IFormulaFieldTextReference : IFieldTextReference, ITextReference, IDebugPrint, IDebugToString
  {
    string Formula { get; }

    void InsertString(string str);

    void InsertField(IFieldTextReference field);

    ICollection<IFieldTextReference> ReferenceFields { get; }

    /// <summary>
    /// The parts are plain objects, so each entry can be either a string or a field.
    /// </summary>
    void MakeFromParts(ICollection<object> parts);

    double GetEvaluatedValue();
  }
}
