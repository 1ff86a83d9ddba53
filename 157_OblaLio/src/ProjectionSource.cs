using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A source of curves for an orthographic projection: the object they come from, the direction
    /// they are viewed along, and the curves themselves. As a note outline handler
    /// (RenderTextHelper.GetNoteOutline) it collects every glyph curve of the note in order.
    /// </summary>
    public class ProjectionSource : INoteOutlineHandler
    {
        readonly List<ITrimmedCurve> trimmedCurves = new List<ITrimmedCurve>();

        /// <summary>
        /// The object whose curves these are (a note for its text outline).
        /// </summary>
        public IEvaluation SourceObject { get; set; }

        /// <summary>
        /// The direction of the projection (the normal of a note's plane).
        /// </summary>
        public Direction Direction { get; set; }

        public IList<ITrimmedCurve> TrimmedCurves
        {
            get { return trimmedCurves; }
        }

        public void OnGlyphOpen(bool stroke)
        {
        }

        public void OnGlyphCurve(ITrimmedCurve trimCurve)
        {
            trimmedCurves.Add(trimCurve);
        }

        public void OnGlyphClose()
        {
        }
    }
}
