/*
 * A welding symbol occurrence that exposes its original and its master symbol.
 */
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public interface IWeldingSymbolOcc : IWeldingSymbol, IOccurrence<IWeldingSymbol>, IAnnotationOcc
    {
        IWeldingSymbol Original { get; }
        IWeldingSymbol Master { get; }
    }
}
