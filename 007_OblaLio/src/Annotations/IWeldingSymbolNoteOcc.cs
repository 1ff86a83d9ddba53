/*
 * A welding symbol note occurrence, exposing its original and its master note.
 */
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public interface IWeldingSymbolNoteOcc : IWeldingSymbolNote, IOccurrence<IWeldingSymbolNote>, INoteOcc
    {
        IWeldingSymbolNote Original { get; }
        IWeldingSymbolNote Master { get; }
    }
}
