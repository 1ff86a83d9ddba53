/*
 * Appends each glyph outline curve to this list in arrival order; open and close events are
 * ignored, so glyphs are not separated.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    public class NoteOutlineHandler : List<ITrimmedCurve>, INoteOutlineHandler
    {
        public void OnGlyphOpen(bool stroke)
        {

        }
        public void OnGlyphCurve(ITrimmedCurve trimCurve)
        {
            Add(trimCurve);
        }
        public void OnGlyphClose()
        {
        }
    }
}
