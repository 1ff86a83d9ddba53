/*
 * Declares a welding symbol element handle that also exposes its text.
 */
using OblaLio.Annotations;

namespace OblaLio
{
    public interface IWeldingSymbolTextElementHandle : IWeldingSymbolElementHandle
    {
        IText Text { get; }
    }
}
