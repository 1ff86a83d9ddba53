/*
 * Declares a field format for dates whose style is a settable string.
 */
namespace OblaLio.Annotations
{
    public interface IDateFieldFormat : IFieldFormat
    {
        string Style { get; set; }
    }
}
