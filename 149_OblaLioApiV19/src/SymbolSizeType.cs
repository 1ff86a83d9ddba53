/*
 * Whether a symbol is sized by scale or by height.
 */
namespace OblaLio.Api.V19
{
    public enum SymbolSizeType
    {
        Scale,
        Height
    }
}
