/*
 * Declares a serializable section sketch moniker that adds nothing to its planar base and is
 * marked as not allowed in stored selections.
 */
using System;

namespace OblaLio.Sketch
{
    [Serializable, AllowInStoredSelection(false)]
    internal class SectionSketchMoniker<TEvaluation> : PlanarSectionSketchMoniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        protected SectionSketchMoniker()
        {
        }
    }
}
