/*
 * Converts field values to strings and back, and compares one format with another.
 */
namespace OblaLio.Annotations
{
  public interface IFieldFormat
  {
    string FormatValue(object value);

    object Parse(string value);

    bool Compare(IFieldFormat other);
  }
}
