/*
 * Internal datum kinds used in serialization; Typeless is zero, the default value.
 */
namespace OblaLio.Serialization
{
    internal enum DatumTypeProxy
    {
        Typeless,
        Reference,
        Mirror,
        Section,
        Layout,
        Blend,
        Dispose,
        Transparent,
        Analysis
    }
}
