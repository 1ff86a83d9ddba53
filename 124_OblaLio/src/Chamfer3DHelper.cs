using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Chamfer faces: faces whose chamfer info (the left and right setbacks) is held as a face
    /// attribute of their master part, keyed by the master face.
    /// </summary>
    public static partial class Chamfer3DHelper
    {
        /// <summary>
        /// The chamfer info of the face, or null when the face (or its body or part) is missing or
        /// deleted or has none.
        /// </summary>
        public static IChamferInfo GetChamferInfo(INominalFace nomFace)
        {
            return GetChamferInfo(nomFace, false);
        }

        /// <summary>
        /// Whether the face holds chamfer info.
        /// </summary>
        public static bool IsChamferFace(this INominalFace nomFace)
        {
            return GetChamferInfo(nomFace) != null;
        }

        /// <summary>
        /// Whether the face holds chamfer info that its shape no longer bears out: no reference points are
        /// found for it.
        /// </summary>
        public static bool IsInvalidChamferFace(this INominalFace nomFace)
        {
            IChamferInfo chamferInfo;
            ChamferInformation chamferInformation;
            return nomFace.IsChamferFace() && !TryGetRefPoints(nomFace, out chamferInfo, out chamferInformation, CheckChamferOption.Asymmetric);
        }

        /// <summary>
        /// Whether two setbacks are the same length, within the length accuracy.
        /// </summary>
        public static bool EqualSetbacks(double setback1, double setback2)
        {
            return Accuracy.EqualLengths(setback1, setback2);
        }

        /// <summary>
        /// Sets the left setback of the face's chamfer info, which is made when the face has none.
        /// </summary>
        public static void SetLeftSetback(INominalFace nomFace, double setback)
        {
            IChamferInfo chamferInfo = GetChamferInfo(nomFace, true);
            if (chamferInfo != null)
                chamferInfo.LeftSetback = setback;
        }

        /// <summary>
        /// Sets the right setback of the face's chamfer info, which is made when the face has none;
        /// a right setback equal to the left one reads back as symmetric.
        /// </summary>
        public static void SetRightSetback(INominalFace nomFace, double setback)
        {
            IChamferInfo chamferInfo = GetChamferInfo(nomFace, true);
            if (chamferInfo != null)
                chamferInfo.RightSetback = setback;
        }

        /// <summary>
        /// The side faces of a chamfer face: the two faces it was cut between, across its two side
        /// edges. Empty when the face holds no chamfer info or its side edges are not found.
        /// </summary>
        public static ICollection<INominalFace> TryGetSideFaces(INominalFace nomFace)
        {
            List<INominalFace> sideFaces = new List<INominalFace>();
            INominalEdge leftEdge, rightEdge;
            INominalFace leftFace, rightFace;
            ILine sharpLine;
            if (IsChamferFace(nomFace) && TryGetSides(nomFace, out leftEdge, out leftFace, out rightEdge, out rightFace, out sharpLine))
            {
                sideFaces.Add(leftFace);
                sideFaces.Add(rightFace);
            }
            return sideFaces;
        }

        /// <summary>
        /// Sets the setbacks of the face's chamfer info to the distances of its side edges from
        /// the line where its side faces meet, after the face or its side faces have moved. The
        /// side whose distance is nearer the stored left setback stays the left one. Nothing is
        /// changed when the face holds no chamfer info or its side edges are not found.
        /// </summary>
        public static void UpdateChamferInfo(INominalFace nomFace)
        {
            IChamferInfo chamferInfo = GetChamferInfo(nomFace);
            INominalEdge edge1, edge2;
            INominalFace face1, face2;
            ILine sharpLine;
            if (chamferInfo == null || !TryGetSides(nomFace, out edge1, out face1, out edge2, out face2, out sharpLine))
                return;
            double setback1 = GetSetback(edge1, sharpLine);
            double setback2 = GetSetback(edge2, sharpLine);
            double left = chamferInfo.EffectiveLeftSetback;
            double right = chamferInfo.EffectiveRightSetback;
            if (System.Math.Abs(setback1 - left) + System.Math.Abs(setback2 - right) >
                System.Math.Abs(setback2 - left) + System.Math.Abs(setback1 - right))
            {
                double swap = setback1;
                setback1 = setback2;
                setback2 = swap;
            }
            chamferInfo.LeftSetback = setback1;
            chamferInfo.RightSetback = setback2;
        }

        /// <summary>
        /// The left setback of the face's chamfer info; false when the face holds none.
        /// </summary>
        public static bool GetLeftSetback(INominalFace nomFace, out double setback)
        {
            IChamferInfo chamferInfo = GetChamferInfo(nomFace);
            setback = chamferInfo == null ? 0 : chamferInfo.EffectiveLeftSetback;
            return chamferInfo != null;
        }

        /// <summary>
        /// Removes the chamfer info of the face from the face attributes of its master part.
        /// </summary>
        public static bool RemoveChamferInfo(IPart part, INominalFace nomFace)
        {
            if (part == null || part.IsDeleted || nomFace == null)
                return false;
            part = Occurrence.GetMaster<IPart>(part);
            INominalFace masterFace = Occurrence.GetMaster<INominalFace>(nomFace);
            foreach (IEvaluation evaluation in part.FaceAttributes.GetValues(masterFace))
            {
                IChamferInfo chamferInfo = evaluation as IChamferInfo;
                if (chamferInfo == null)
                    continue;
                part.FaceAttributes.Remove(masterFace, chamferInfo);
                if (!chamferInfo.IsDeleted)
                    chamferInfo.Delete();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Whether the edge can take a chamfer: the same sharp edge between two faces that takes a
        /// round.
        /// </summary>
        public static bool IsChamferEdge(INominalEdge nomEdge)
        {
            return Fillet3DHelper.IsFilletEdge(nomEdge);
        }

        /// <summary>
        /// Whether two pairs of setbacks are the same, side by side or crosswise (a chamfer may be
        /// read from either side). bothSides tells that they match both ways.
        /// </summary>
        public static bool EqualSetbacks(double left1, double right1, double left2, double right2, out bool bothSides)
        {
            bool direct = EqualSetbacks(left1, left2) && EqualSetbacks(right1, right2);
            bool crosswise = EqualSetbacks(left1, right2) && EqualSetbacks(right1, left2);
            bothSides = direct && crosswise;
            return direct || crosswise;
        }

        /// <summary>
        /// Whether both setbacks of the first pair are smaller than or equal to those of the second,
        /// side by side or crosswise.
        /// </summary>
        public static bool SmallerOrEqualSetbacks(double left1, double right1, double left2, double right2)
        {
            return (SmallerOrEqual(left1, left2) && SmallerOrEqual(right1, right2)) ||
                (SmallerOrEqual(left1, right2) && SmallerOrEqual(right1, left2));
        }

        /// <summary>
        /// Whether both setbacks of the first pair are larger than or equal to those of the second,
        /// side by side or crosswise.
        /// </summary>
        public static bool LargerOrEqualSetbacks(double left1, double right1, double left2, double right2)
        {
            return (SmallerOrEqual(left2, left1) && SmallerOrEqual(right2, right1)) ||
                (SmallerOrEqual(right2, left1) && SmallerOrEqual(left2, right1));
        }

        private static bool SmallerOrEqual(double setback1, double setback2)
        {
            return setback1 < setback2 || EqualSetbacks(setback1, setback2);
        }

        /// <summary>
        /// The reference points of a chamfer face, in the cross-section through its mid point:
        /// where it meets its side faces (the left one is the side of the stored left setback), the
        /// lines from there to the sharp corner the chamfer replaced, and the setbacks. chamferInfo
        /// is the face's chamfer info whether or not the points are found. ComfirmNormal also checks
        /// that the face's normal points to the corner for a chamfer on a convex edge and away from
        /// it on a concave one; OnlyTwoSidedChamfers takes only a four-sided face (two side edges
        /// and two ends); the other options take the reference points as found.
        /// </summary>
        public static bool TryGetRefPoints(INominalFace nomFace, out IChamferInfo chamferInfo, out ChamferInformation chamferInformation, CheckChamferOption option)
        {
            chamferInfo = GetChamferInfo(nomFace);
            chamferInformation = null;
            if (chamferInfo == null)
                return false;
            if (option == CheckChamferOption.OnlyTwoSidedChamfers && nomFace.Edges.Count != 4)
                return false;
            if (!TryGetCrossSection(nomFace, FaceGeometry.MidPoint(nomFace.ModelerFace), chamferInfo, out chamferInformation))
                return false;
            if (option == CheckChamferOption.ComfirmNormal)
            {
                Direction normal = FaceGeometry.Normal(nomFace.ModelerFace, chamferInformation.LeftPnt);
                bool towardsCorner = Vector.Dot(normal, chamferInformation.LeftRefLine.Direction) > 0;
                if (towardsCorner == chamferInformation.LeftEdge.ModelerEdge.IsConcave)
                {
                    chamferInformation = null;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Whether the face is a chamfer by its shape (a plane cut between two planes along two
        /// parallel line edges), with its reference points in the cross-section through refPoint.
        /// With mustHaveChamferInfo the face must also hold chamfer info.
        /// </summary>
        public static bool IsChamferFaceCheckByRefPoint(INominalFace nomFace, Point3D refPoint, bool mustHaveChamferInfo, out ChamferInformation chamferInformation)
        {
            chamferInformation = null;
            IChamferInfo chamferInfo = GetChamferInfo(nomFace);
            if (mustHaveChamferInfo && chamferInfo == null)
                return false;
            return TryGetCrossSection(nomFace, refPoint, chamferInfo, out chamferInformation);
        }

        /// <summary>
        /// Whether neighbor is a chamfer cut on an edge of parent: parent is one of its side faces,
        /// across the given edge.
        /// </summary>
        public static bool IsChildChamfer(INominalFace parent, INominalEdge edge, INominalFace neighbor)
        {
            INominalEdge leftEdge, rightEdge;
            INominalFace leftFace, rightFace;
            ILine sharpLine;
            if (!IsChamferFace(neighbor) || !TryGetSides(neighbor, out leftEdge, out leftFace, out rightEdge, out rightFace, out sharpLine))
                return false;
            return (leftFace == parent && leftEdge == edge) || (rightFace == parent && rightEdge == edge);
        }

        /// <summary>
        /// Whether the chamfer face connects to other chamfer faces across its ends: neighborEdges
        /// are its edges shared with other chamfer faces, currentEdges its two side edges.
        /// </summary>
        public static bool IsConnector(INominalFace nomFace, out IList<INominalEdge> neighborEdges, out IList<INominalEdge> currentEdges)
        {
            neighborEdges = new List<INominalEdge>();
            currentEdges = new List<INominalEdge>();
            INominalEdge leftEdge, rightEdge;
            INominalFace leftFace, rightFace;
            ILine sharpLine;
            if (!IsChamferFace(nomFace) || !TryGetSides(nomFace, out leftEdge, out leftFace, out rightEdge, out rightFace, out sharpLine))
                return false;
            currentEdges.Add(leftEdge);
            currentEdges.Add(rightEdge);
            foreach (INominalEdge edge in nomFace.Edges)
            {
                if (edge == leftEdge || edge == rightEdge)
                    continue;
                INominalFace adjacent = NominalFaceHelper.GetAdjacentFace(nomFace, edge);
                if (adjacent != null && adjacent != nomFace && IsChamferFace(adjacent))
                    neighborEdges.Add(edge);
            }
            return neighborEdges.Count > 0;
        }

        /// <summary>
        /// The changes of the left and right setbacks when the chamfer face is moved by offset
        /// along its normal: how far each side edge moves along its side face.
        /// </summary>
        public static bool TryGetChamferEdgeOffsetsAccordingToNormalOffset(INominalFace nomFace, double offset, out double leftOffset, out double rightOffset)
        {
            leftOffset = rightOffset = 0;
            IChamferInfo chamferInfo;
            ChamferInformation chamferInformation;
            INominalFace master = Occurrence.GetMaster<INominalFace>(nomFace);
            if (master == null || !TryGetRefPoints(master, out chamferInfo, out chamferInformation, CheckChamferOption.Asymmetric))
                return false;
            Direction normal = FaceGeometry.Normal(master.ModelerFace, chamferInformation.LeftPnt);
            double leftDot = -Vector.Dot(normal, chamferInformation.LeftRefLine.Direction);
            double rightDot = -Vector.Dot(normal, chamferInformation.RightRefLine.Direction);
            if (Accuracy.AngleIsZero(leftDot) || Accuracy.AngleIsZero(rightDot))
                return false;
            leftOffset = offset / leftDot;
            rightOffset = offset / rightDot;
            return true;
        }

        /// <summary>
        /// The preview of the chamfer's cross-section through point when its setbacks grow by
        /// length (its angle kept): a line between the new side points.
        /// </summary>
        public static bool CreatePreviewCurve(INominalFace nomFace, Point3D point, double length, out IList<ITrimmedCurve> curves)
        {
            curves = new List<ITrimmedCurve>();
            ChamferInformation info;
            if (!IsChamferFaceCheckByRefPoint(nomFace, point, true, out info))
                return false;
            Point3D corner = info.LeftPnt + info.LeftRefLine.Direction * info.LeftDist;
            double scale = (info.LeftDist + length) / info.LeftDist;
            if (!Accuracy.LengthIsPositive(info.LeftDist * scale))
                return false;
            Point3D left = corner - info.LeftRefLine.Direction * (info.LeftDist * scale);
            Point3D right = corner - info.RightRefLine.Direction * (info.RightDist * scale);
            Vector cut = right - left;
            curves.Add(TrimmedCurve.Create(Geometry.Line.Create(left, cut.Direction), new Interval(0, cut.Magnitude)));
            return true;
        }

        /// <summary>
        /// Removes the chamfer chains next to the faces, as RemoveAdjacentFillets does for rounds;
        /// the removed chamfer chains in the order they are to be reapplied.
        /// </summary>
        public static IList<NominalChamferChain> RemoveAdjacentChamfers(ICollection<INominalFace> nomFaces, FilletSearchHelper filter, IReusableLabelTracker tracker)
        {
            List<NominalChamferChain> removeOrder = new List<NominalChamferChain>();
            removeOrder.AddRange(GenericFillet3DHelper.RemoveAdjacentFillets(nomFaces, filter, tracker).Filter<NominalChamferChain>());
            return removeOrder;
        }

        /// <summary>
        /// Deletes the chamfer faces of the body, its side faces grown back to the sharp edges;
        /// faceToEdge gives for each deleted face the edge that takes its place. The modeler's
        /// options for removing blends are tried in turn until one succeeds.
        /// </summary>
        public static bool DeleteFaces(INominalBody nomBody, IReusableLabelTracker tracker, ICollection<INominalFace> chamfers, out Dictionary<INominalFace, INominalEdge> faceToEdge, Modeler.IModelerStatus status)
        {
            faceToEdge = new Dictionary<INominalFace, INominalEdge>();
            if (nomBody == null || nomBody.IsDeleted || chamfers == null)
                return false;
            INominalForm nomForm = nomBody.Form;
            Dictionary<Modeler.IFace, INominalFace> modelerToNominal = new Dictionary<Modeler.IFace, INominalFace>();
            foreach (INominalFace nomFace in chamfers)
            {
                if (nomFace == null || nomFace.IsDeleted)
                    continue;
                Modeler.IFace modelerFace = nomForm.GetModelerFace(nomFace);
                foreach (Modeler.IEdge edge in modelerFace.Edges)
                    tracker.Prepare(edge);
                modelerToNominal[modelerFace] = nomFace;
            }
            if (modelerToNominal.Count == 0)
                return false;
            tracker.StoreFaceLabels(chamfers);

            ICollection<Modeler.IFace> faces = modelerToNominal.Keys;
            IMultiValueDictionary<Modeler.IFace, Modeler.IEdge> faceToEdges = null;
            foreach (Modeler.RemoveFilletOptions option in Modeler.RemoveFilletOptions.MakeOptions(faces))
            {
                using (Transaction transaction = new Transaction())
                {
                    ICollection<Modeler.IEdge> unmanagedEdges;
                    ICollection<Modeler.ITopology> failSafeEntities;
                    faceToEdges = ((Modeler.IBodyWithFacesInternal)nomForm.Body).DeleteFilletFaces(faces, option, tracker, status, out unmanagedEdges, false, out failSafeEntities);
                    if (faceToEdges != null)
                    {
                        transaction.Commit();
                        break;
                    }
                }
            }
            if (faceToEdges == null)
                return false;
            foreach (KeyValuePair<Modeler.IFace, ICollection<Modeler.IEdge>> kvp in faceToEdges)
            {
                INominalFace nomFace;
                if (!modelerToNominal.TryGetValue(kvp.Key, out nomFace))
                    continue;
                foreach (Modeler.IEdge edge in kvp.Value)
                {
                    INominalEdge nomEdge = nomForm.GetDesignEdge(edge);
                    if (nomEdge != null && !nomEdge.IsDeleted)
                    {
                        faceToEdge[nomFace] = nomEdge;
                        break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Whether the sharp edge left by a deleted chamfer runs the other way to its reference
        /// points: its first face lies nearer the right point than the left one.
        /// </summary>
        public static bool IsResultEdgeReversed(INominalEdge nomEdge, Point3D leftPoint, Point3D rightPoint)
        {
            if (nomEdge == null || nomEdge.IsDeleted || nomEdge.Faces.Count != 2)
                return false;
            Modeler.IFace first = CollectionHelper.GetFirstMember(nomEdge.Faces).ModelerFace;
            Modeler.IFace last = CollectionHelper.GetLastMember(nomEdge.Faces).ModelerFace;
            double direct = (first.ProjectPoint(leftPoint).Point - leftPoint).Magnitude + (last.ProjectPoint(rightPoint).Point - rightPoint).Magnitude;
            double crosswise = (first.ProjectPoint(rightPoint).Point - rightPoint).Magnitude + (last.ProjectPoint(leftPoint).Point - leftPoint).Magnitude;
            return crosswise < direct;
        }

        /// <summary>
        /// The setbacks of a chamfer on the sharp edge after its faces are offset by thickness into
        /// the material (a shell that keeps its thickness): the cross-section triangle of corner and
        /// side points grows about its in-centre by thickness on a convex edge and shrinks on a
        /// concave one. A right setback of 0 (one distance) stays 0.
        /// </summary>
        public static bool CalculateSetbacksForShell(INominalEdge nomEdge, double leftSetback, double rightSetback, double thickness, out double newLeftSetback, out double newRightSetback)
        {
            newLeftSetback = leftSetback;
            newRightSetback = rightSetback;
            if (nomEdge == null || nomEdge.IsDeleted || nomEdge.Faces.Count != 2 || !Accuracy.LengthIsPositive(leftSetback))
                return false;
            double right = Accuracy.LengthIsZero(rightSetback) ? leftSetback : rightSetback;
            Point3D midPoint = nomEdge.ModelerEdge.MidPoint;
            Direction normal1 = FaceGeometry.Normal(CollectionHelper.GetFirstMember(nomEdge.Faces).ModelerFace, midPoint);
            Direction normal2 = FaceGeometry.Normal(CollectionHelper.GetLastMember(nomEdge.Faces).ModelerFace, midPoint);
            double cornerAngle = Math.PI - AngleHelper.GetAngle(normal1, normal2);
            double cut = Math.Sqrt(leftSetback * leftSetback + right * right - 2 * leftSetback * right * Math.Cos(cornerAngle));
            double inRadius = leftSetback * right * Math.Sin(cornerAngle) / (leftSetback + right + cut);
            if (!Accuracy.LengthIsPositive(inRadius))
                return false;
            double scale = (inRadius + (nomEdge.ModelerEdge.IsConcave ? -thickness : thickness)) / inRadius;
            if (!Accuracy.LengthIsPositive(leftSetback * scale))
                return false;
            newLeftSetback = leftSetback * scale;
            newRightSetback = rightSetback * scale;
            return true;
        }

        /// <summary>
        /// The reference points of a chamfer face in the cross-section through refPoint; the side
        /// nearer the stored setbacks of an asymmetric chamfer info is the left one.
        /// </summary>
        private static bool TryGetCrossSection(INominalFace nomFace, Point3D refPoint, IChamferInfo chamferInfo, out ChamferInformation chamferInformation)
        {
            chamferInformation = null;
            INominalEdge edge1, edge2;
            INominalFace face1, face2;
            ILine sharpLine;
            if (!TryGetSides(nomFace, out edge1, out face1, out edge2, out face2, out sharpLine))
                return false;
            Point3D corner = sharpLine.ProjectPoint(refPoint).Point;
            Point3D point1 = edge1.ModelerEdge.GetCurve<ILine>().ProjectPoint(refPoint).Point;
            Point3D point2 = edge2.ModelerEdge.GetCurve<ILine>().ProjectPoint(refPoint).Point;
            double dist1 = (corner - point1).Magnitude;
            double dist2 = (corner - point2).Magnitude;
            if (Accuracy.LengthIsZero(dist1) || Accuracy.LengthIsZero(dist2))
                return false;
            if (chamferInfo != null && !chamferInfo.IsSetbackSymmetric &&
                Math.Abs(dist1 - chamferInfo.EffectiveLeftSetback) + Math.Abs(dist2 - chamferInfo.EffectiveRightSetback) >
                Math.Abs(dist2 - chamferInfo.EffectiveLeftSetback) + Math.Abs(dist1 - chamferInfo.EffectiveRightSetback))
            {
                Swap(ref edge1, ref edge2);
                Swap(ref point1, ref point2);
                Swap(ref dist1, ref dist2);
            }
            chamferInformation = new ChamferInformation
            {
                LeftPnt = point1,
                RightPnt = point2,
                LeftEdge = edge1,
                RightEdge = edge2,
                LeftRefLine = Geometry.Line.Create(point1, (corner - point1).Direction),
                RightRefLine = Geometry.Line.Create(point2, (corner - point2).Direction),
                LeftDist = dist1,
                RightDist = dist2
            };
            return true;
        }

        private static void Swap<T>(ref T first, ref T second)
        {
            T swap = first;
            first = second;
            second = swap;
        }

        private static double GetSetback(INominalEdge sideEdge, ILine sharpLine)
        {
            Point3D point = sideEdge.ModelerEdge.MidPoint;
            return Point3D.GetDistanceOfTwoPoints(point, sharpLine.ProjectPoint(point).Point);
        }

        /// <summary>
        /// The side edges of a planar chamfer face: two parallel line edges whose neighbouring
        /// faces are planes meeting in a line parallel to them (the sharp edge the chamfer replaced).
        /// </summary>
        private static bool TryGetSides(INominalFace nomFace, out INominalEdge leftEdge, out INominalFace leftFace,
            out INominalEdge rightEdge, out INominalFace rightFace, out ILine sharpLine)
        {
            leftEdge = rightEdge = null;
            leftFace = rightFace = null;
            sharpLine = null;
            if (nomFace == null || nomFace.IsDeleted || nomFace.ModelerFace.GetSurface<IPlane>() == null)
                return false;
            List<INominalEdge> edges = new List<INominalEdge>();
            List<INominalFace> faces = new List<INominalFace>();
            List<IPlane> planes = new List<IPlane>();
            foreach (INominalEdge edge in nomFace.Edges)
            {
                INominalFace adjacent = NominalFaceHelper.GetAdjacentFace(nomFace, edge);
                if (adjacent == null || adjacent == nomFace || edge.ModelerEdge.GetCurve<ILine>() == null)
                    continue;
                IPlane plane = adjacent.ModelerFace.GetSurface<IPlane>();
                if (plane == null)
                    continue;
                edges.Add(edge);
                faces.Add(adjacent);
                planes.Add(plane);
            }
            for (int i = 0; i < edges.Count; i++)
            {
                Direction dir = edges[i].ModelerEdge.GetCurve<ILine>().Direction;
                for (int j = i + 1; j < edges.Count; j++)
                {
                    if (faces[i] == faces[j] || !dir.IsParallelTo(edges[j].ModelerEdge.GetCurve<ILine>().Direction))
                        continue;
                    ILine line = planes[i].Intersect(planes[j]);
                    if (line == null || !dir.IsParallelTo(line.Direction))
                        continue;
                    leftEdge = edges[i];
                    leftFace = faces[i];
                    rightEdge = edges[j];
                    rightFace = faces[j];
                    sharpLine = line;
                    return true;
                }
            }
            return false;
        }

        private static IChamferInfo GetChamferInfo(INominalFace nomFace, bool create)
        {
            if (nomFace == null || nomFace.IsDeleted)
                return null;
            INominalBody nomBody = nomFace.Parent;
            if (nomBody == null || nomBody.IsDeleted)
                return null;
            IPart part = Occurrence.GetMaster<IPart>(nomBody.Parent);
            if (part == null || part.IsDeleted)
                return null;
            INominalFace masterFace = Occurrence.GetMaster<INominalFace>(nomFace);
            foreach (IEvaluation evaluation in part.FaceAttributes.GetValues(masterFace))
            {
                IChamferInfo chamferInfo = evaluation as IChamferInfo;
                if (chamferInfo != null)
                    return chamferInfo;
            }
            if (create)
            {
                IChamferInfo chamferInfo = ChamferInfo.Create(part, masterFace);
                part.FaceAttributes.Add(masterFace, chamferInfo);
                return chamferInfo;
            }
            return null;
        }
    }
}
