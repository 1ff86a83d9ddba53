using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Geometry queries and tidying used when a nominal thread is placed on or rebuilt from a round face.
    /// </summary>
    public static class NominalThreadGeometryHelper
    {
        /// <summary>
        /// Sets every output of a failed thread geometry build to its default and returns false.
        /// </summary>
        public static bool Failed(out FaceReplacementTracker tracker, out IDictionary<IFace, NominalThreadFaceUpdateCategory> faceDict,
            out List<ICurve> sheetRootCurves, out ILine outwardAxisLine, out Direction xDir, out bool isEnd, out double signedOffset,
            out Point3D? newStartPointForDepth, out ISolidBody newBody, out INominalThreadSizeChoiceFallbackData sizeChoiceFallbackData)
        {
            tracker = null;
            faceDict = null;
            sheetRootCurves = null;
            outwardAxisLine = null;
            xDir = default(Direction);
            isEnd = false;
            signedOffset = 0;
            newStartPointForDepth = null;
            newBody = null;
            sizeChoiceFallbackData = null;
            return false;
        }

        /// <summary>
        /// The part of the line that spans the box: from the lowest to the highest projection of the box corners onto it.
        /// </summary>
        public static ITrimmedCurve ProjectLineToBox(Box box, ILine line)
        {
            double min = double.MaxValue;
            double max = double.MinValue;
            foreach (Point3D corner in box.Corners)
            {
                double param = line.ProjectPoint(corner).Param;
                if (param < min)
                    min = param;
                if (param > max)
                    max = param;
            }
            return TrimmedCurve.Create(line, new Interval(min, max));
        }

        /// <summary>
        /// Empties the body of the nominal body's form, so its geometry can be built again.
        /// </summary>
        public static void CleanNominalBody(INominalBody nomBody)
        {
            ModelerHelper.CleanSolidBody(nomBody.Form.Body);
        }

        /// <summary>
        /// Radius of a cylindrical or conical face about the axis, measured at the face's extreme point along the
        /// axis direction (for a cone, the radius at the end the axis points to). False for other faces.
        /// </summary>
        public static bool TryGetFaceRadius(IDesignFace face, ILine axis, out double radius)
        {
            if (face == null || axis == null || !IsRoundSurface(face.ModelerFace.Geometry.Surface))
            {
                return TryGetHelper.Failed(out radius);
            }
            Point3D extremePoint;
            if (!BoundedSpatialHelper.TryGetExtremePoint(face.ModelerFace, axis.Direction, out extremePoint))
            {
                return TryGetHelper.Failed(out radius);
            }
            radius = (extremePoint - axis.ProjectPoint(extremePoint).Point).Magnitude;
            return true;
        }

        /// <summary>
        /// The largest radius of the faces about the thread's axis; false when the axis or no face radius is found.
        /// </summary>
        public static bool TryGetMaximumFaceRadius<TFace>(IEnumerable<TFace> faces, INominalThread nomThread, out double radius) where TFace : IDesignFace
        {
            ILine axis;
            if (!NominalThreadHelper.TryGetThreadAxis(nomThread, out axis))
            {
                return TryGetHelper.Failed(out radius);
            }
            bool found = false;
            radius = 0;
            foreach (TFace face in faces)
            {
                double faceRadius;
                if (TryGetFaceRadius(face, axis, out faceRadius) && (!found || faceRadius > radius))
                {
                    radius = faceRadius;
                    found = true;
                }
            }
            return found;
        }

        /// <summary>
        /// The axis of a cylindrical or conical face at its circular edge: axisPoint is the edge's centre on the
        /// axis, outwardDirection runs along the axis away from the face (out of the material at that edge).
        /// </summary>
        public static bool TryGetThreadGeometryInMaster(IEdge edge, IFace face, out Point3D axisPoint, out Direction outwardDirection)
        {
            ICircle circle = edge == null ? null : edge.Geometry.Curve as ICircle;
            ISurface surface = face == null ? null : face.Geometry.Surface;
            if (circle == null || !IsRoundSurface(surface))
            {
                return TryGetHelper.Failed(out axisPoint, out outwardDirection);
            }
            ILine axis = ((IHasAxis)surface).Axis;
            Interval faceSpan;
            if (!BoundedSpatialHelper.TryGetExtremesAlongLine(face, axis, out faceSpan))
            {
                return TryGetHelper.Failed(out axisPoint, out outwardDirection);
            }
            ICurveEvaluation onAxis = axis.ProjectPoint(circle.Axis.Origin);
            axisPoint = onAxis.Point;
            // The edge bounds the face at the nearer end of its span along the axis.
            bool atEnd = System.Math.Abs(faceSpan.End - onAxis.Param) <= System.Math.Abs(onAxis.Param - faceSpan.Start);
            outwardDirection = atEnd ? axis.Direction : -axis.Direction;
            return true;
        }

        /// <summary>
        /// Whether the edge is a circle bounding a cylindrical or conical face coaxial with it.
        /// </summary>
        public static bool CanThreadEdge(INominalEdge nomEdge)
        {
            INominalFace nomFace;
            return CanThreadEdge(nomEdge, out nomFace);
        }

        public static bool CanThreadEdge(INominalEdge nomEdge, out INominalFace nomFace)
        {
            nomFace = null;
            ICircle circle;
            if (!TryGetCircle(nomEdge, out circle))
            {
                return false;
            }
            foreach (INominalFace face in nomEdge.Faces)
            {
                if (IsCoaxialRoundFace(face, circle))
                {
                    nomFace = face;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tries the side of a circular edge whose fin has the given IsReversed: nomFace is that side's face,
        /// also when it cannot be threaded (the result is then false).
        /// </summary>
        public static bool CanThreadEdge(INominalEdge nomEdge, out INominalFace nomFace, bool isReversed)
        {
            nomFace = null;
            ICircle circle;
            if (!TryGetCircle(nomEdge, out circle))
            {
                return false;
            }
            foreach (IFin fin in ((IDesignEdge)nomEdge).ModelerEdge.Fins)
            {
                if (fin.IsReversed != isReversed)
                    continue;
                foreach (INominalFace face in nomEdge.Faces)
                {
                    if (face.ModelerFace == fin.Face)
                    {
                        nomFace = face;
                        return IsCoaxialRoundFace(face, circle);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the circular edge of a cylindrical or conical face at its end (isEnd) or its start along the
        /// face's axis direction.
        /// </summary>
        public static bool CanThreadFace(INominalFace nomFace, bool isEnd, out INominalEdge nomEdge)
        {
            nomEdge = null;
            if (nomFace == null)
            {
                return false;
            }
            IHasAxis round = ((IDesignFace)nomFace).ModelerFace.Geometry.Surface as IHasAxis;
            if (round == null || !IsRoundSurface((ISurface)round))
            {
                return false;
            }
            ILine axis = round.Axis;
            double best = 0;
            foreach (INominalEdge edge in nomFace.Edges)
            {
                ICircle circle = ((IDesignEdge)edge).ModelerEdge.Geometry.Curve as ICircle;
                if (circle == null || !IsCoaxialRoundFace(nomFace, circle))
                    continue;
                double param = axis.ProjectPoint(circle.Axis.Origin).Param;
                if (nomEdge == null || (isEnd ? param > best : param < best))
                {
                    nomEdge = edge;
                    best = param;
                }
            }
            return nomEdge != null;
        }

        private static bool TryGetCircle(INominalEdge nomEdge, out ICircle circle)
        {
            circle = nomEdge == null ? null : ((IDesignEdge)nomEdge).ModelerEdge.Geometry.Curve as ICircle;
            return circle != null;
        }

        private static bool IsRoundSurface(ISurface surface)
        {
            return surface is ICylinder || surface is ICone;
        }

        private static bool IsCoaxialRoundFace(IDesignFace face, ICircle circle)
        {
            ISurface surface = face.ModelerFace.Geometry.Surface;
            if (!IsRoundSurface(surface))
            {
                return false;
            }
            ILine axis = ((IHasAxis)surface).Axis;
            Point3D center = circle.Axis.Origin;
            return axis.Direction.IsParallelTo(circle.Axis.Direction)
                && Accuracy.LengthIsZero((center - axis.ProjectPoint(center).Point).Magnitude);
        }
    }
}
