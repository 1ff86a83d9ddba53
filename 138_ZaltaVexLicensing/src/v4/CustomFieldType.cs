/*
 * Field kinds with the same values as v3's CustomFieldType, declared as a separate type.
 */
namespace ZaltaVex.Licensing.v4
{
    internal enum CustomFieldType
    {
        Checkbox = 2,
        Custom = 0x10,
        Header = 4,
        MultiLine = 1,
        Password = 5,
        Text = 0
    }
}
