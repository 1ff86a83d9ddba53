using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Receives a note's text outline glyph by glyph (RenderTextHelper.GetNoteOutline): each glyph opens,
    /// passes its curves, and closes.
    /// </summary>
    public interface INoteOutlineHandler
    {
        void OnGlyphOpen(bool stroke);

        void OnGlyphCurve(ITrimmedCurve trimCurve);

        void OnGlyphClose();
    }
}
