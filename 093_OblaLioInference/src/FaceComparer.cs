/*
 * Orders faces for display by geometry first and falls back to a priority number. Two planes sort
 * by normal direction, with opposite normals treated as the same direction, and then by their
 * offset along that normal. Two cylinders sort by fillet status, radius, axis direction, axis
 * position and finally orientation. Any other pairing, including a plane against a cylinder or
 * faces with neither geometry, is ordered by GetPriority. A shared Default instance is provided.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Drawing;
using OblaLio.Inference;
using OblaLio.Geometry;

namespace OblaLio.Inference
{
    // This comparer tries to order faces by what an engineer might prefer


    public class FaceComparer : IComparer<IFace>
    {
        /// <summary>
        /// Prefers the priority of the face's plane-or-cylinder geometry when that geometry exists,
        /// otherwise the face's own priority; throws only when both are null.
        /// </summary>
        internal static int GetPriority(IHasSurface hasSurface, ISurface surfaceOfHasSurface)
        {
            if (surfaceOfHasSurface != null)
                return surfaceOfHasSurface.Priority;

            if (hasSurface != null)
                return hasSurface.Priority;

            throw new ArgumentNullException("hasSurface");
        }

        /// <summary>
        /// Each geometric rule returns as soon as it finds a difference, so later rules only
        /// separate faces that are equal on every earlier one.
        /// </summary>
        int IComparer<IFace>.Compare(IFace face1, IFace face2)
        {
            IPlaneOrCylinderSurface plane1 = face1.GetGeometry<IPlaneOrCylinderSurface>();
            IPlaneOrCylinderSurface plane2 = face2.GetGeometry<IPlaneOrCylinderSurface>();

            if (plane1 != null && plane2 != null)
            {

                IPlane plane = plane1 as IPlane;
                IPlane plane_ = plane2 as IPlane;
                if (plane != null && plane_ != null)
                {
                    int compare = FaceMath.CompareDirections(plane.DirZ, plane_.DirZ);
                    if (compare != 0)
                        return compare;
                    // now make sure that they're the same sense 
                    double sense = FaceMath.GetDirectionSense(plane.DirZ);
                    // Both origins are projected onto the first plane's normal and scaled by that
                    // normal's sense. Two parallel planes with origins at 2 and 5 along the normal
                    // therefore compare as -1, and the nearer plane comes first.
                    double position1 = sense * plane.Origin.GetProjection(plane.DirZ);
                    double position2 = sense * plane_.Origin.GetProjection(plane.DirZ);
                    if (Accuracy.EqualLengths(position1, position2))
                        return 0;
                    return position1 - position2 > 0.0 ? 1 : -1;
                }
                else if (plane == null && plane_ == null)
                {
                    ICylinder cyl = plane1 as ICylinder;
                    ICylinder cyl_ = plane2 as ICylinder;
                    if (cyl != null && cyl_ != null)
                    {
                        bool filletFace1 = Modeler.FilletFace.IsFilletFace(face1);
                        bool filletFace2 = Modeler.FilletFace.IsFilletFace(face2);
                        // A fillet face sorts before a non-fillet cylinder: face1 fillet and face2
                        // plain gives -1, and the reverse gives 1.
                        if (filletFace1 != filletFace2)
                        {
                            if (!filletFace1)
                                return 1;
                            return -1;
                        }
                        // cylinder size matters the most
                        if (!Accuracy.EqualLengths(cyl.Radius, cyl_.Radius))
                            return cyl.Radius - cyl_.Radius > 0.0 ? 1 : -1;

                        // in the direction
                        int compare = FaceMath.CompareDirections(cyl.DirZ, cyl_.DirZ);
                        if (compare != 0)
                            return compare;
                        // along the axis
                        compare = FaceMath.CompareAxisPositions(cyl.Frame, cyl_.Frame);
                        if (compare != 0)
                            return compare;
                        // non-reversed cylinders come first if the other stuff's equal
                        if (face1.IsReversed == face2.IsReversed)
                            return 0;
                        if (!face1.IsReversed)
                            return -1;
                        return 1;
                    }
                }
            }


            // prefer faces with lower priority
            int priority1 = GetPriority(face1, plane1);
            // The difference of the two priorities gives the order, so a lower priority sorts
            // first; equal priorities compare as 0.
            int priority2 = GetPriority(face2, plane2);
            return priority1 - priority2;
        }

        /// <summary>
        /// Shared, stateless instance, so one comparer can serve every sort.
        /// </summary>
        public static readonly FaceComparer Default = new FaceComparer();
    }
}
