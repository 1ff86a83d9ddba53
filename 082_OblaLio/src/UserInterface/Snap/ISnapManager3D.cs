/*
 * 3D snapping against solids, holding a settable reference face, object, axis and value with
 * ResetReferences to reset them, beside SnapSolid overloads and a 3D sketch curve snap.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.UserInterface.Snap
{
    public interface ISnapManager3D
    {
        SnapFaceCandidate ReferenceFace { get; set; }
        IEvaluation ReferenceObject { get; set; }
        ILine ReferenceAxis { get; set; }
        double ReferenceValue { get; set; }

        void ResetReferences();

        /// <summary>
        /// The first two overloads differ only in taking a plane or a plain double value, each with
        /// an ignore list of snap types.
        /// </summary>
        SnapInstance SnapSolid(ILine cursorRay, IPlane plane, ICollection<SnapType> ignoreList);

        SnapInstance SnapSolid(ILine cursorRay, double value, ICollection<SnapType> ignoreList);

        /// <summary>
        /// The longest overload adds a track line, its start and current locations, and a drag
        /// value.
        /// </summary>
        SnapInstance SnapSolid(ILine cursorRay, IPlane plane, ICollection<SnapType> ignoreList,
            ILine track, double startlocation, double currentlocation, double dragValue);

        SnapInstance Snap3DSketchCurves(ILine cursorRay, IPlane plane);
    }
}
