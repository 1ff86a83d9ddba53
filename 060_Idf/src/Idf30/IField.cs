/*
 * Read-only pair of a field's number and its string value.
 */
namespace Idf30
{
    public interface IField
    {
        int FieldNumber { get; }
        string Value { get; }
    }
}
