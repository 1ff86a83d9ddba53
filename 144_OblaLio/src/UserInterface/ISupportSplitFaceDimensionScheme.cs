/*
 * Exposes the current face splitter and takes a dimension given as a flag, a point, a count and
 * target objects.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    interface ISupportSplitFaceDimensionScheme
    {
        FaceSplitter CurrentSplitter { get; }

        void OnSetDimension(bool entered, Point3D point, int count, ICollection<IEvaluation> targets);
    }
}
