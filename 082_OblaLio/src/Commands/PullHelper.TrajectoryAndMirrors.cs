/*
 * Static helpers for pulling geometry. They sort selected faces by which side of an axis they lie
 * on, turn selected sketch curves and edges into trimmed curves, and chain those curves into a
 * directed trajectory cut to an exact length. They also delete leftover faces, snap a face onto a
 * surface, keep mirror relationships between faces, and run boolean or fuse operations between
 * nominal bodies. The curve collected by GetCurvesFromSelection is what OrderTrajectory walks.
 * Mirror relationships live as children of the part that owns the faces' bodies, so
 * FindReflections, UpdateReflections and UpdateMirrorRelationships all work on that shared set.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands
{
    public partial class PullHelper
    {
        /// <summary>
        /// Соответственно из набора граней выделяем слева или справа от оси
        /// </summary>
        public static void SeparateByAxis(ILine axis, ICollection<INominalFace> nomFaces, out ICollection<INominalFace> leftFaceSet, out ICollection<INominalFace> rightFaceSet, out ICollection<INominalFace> axisFaceSet)
        {
            // Each face is wrapped as a SelectionPoint so the classification runs once, in the
            // SelectionPoint overload; the results are mapped back through Target, and OfType
            // drops any target that is not a face.
            SeparateByAxis(axis, nomFaces.Select(f => new SelectionPoint(f)).ToList(), out var leftSet, out var rightSet, out var axisSet);
            leftFaceSet = leftSet?.Select(p => p.Target)?.OfType<INominalFace>().ToList();
            rightFaceSet = rightSet?.Select(p => p.Target)?.OfType<INominalFace>().ToList();
            axisFaceSet = axisSet?.Select(p => p.Target)?.OfType<INominalFace>().ToList();
        }
        /// <summary>
        /// Соответственно из набора поверхностей выделяем слева или справа от оси
        /// </summary>
        public static void SeparateByAxis(ILine axis, ICollection<SelectionPoint> nomFaces, out ICollection<SelectionPoint> leftFaceSet, out ICollection<SelectionPoint> rightFaceSet, out ICollection<SelectionPoint> axisFaceSet)
        {
            // All three output lists start empty. Selection points whose Target is not an
            // INominalFace are skipped and land in no set.
            leftFaceSet = new List<SelectionPoint>();
            rightFaceSet = new List<SelectionPoint>();
            axisFaceSet = new List<SelectionPoint>();

            foreach (SelectionPoint p in nomFaces)
            {
                INominalFace nomFace = p.Target as INominalFace;
                if (nomFace != null)
                {
                    // The face normal is the first factor of every triple product below, so the
                    // sign of "left" and "right" is measured relative to this normal as well as to
                    // the axis direction.
                    Direction normal = FaceGeometry.Normal(nomFace.ModelerFace);
                    bool left = false;
                    bool right = false;

                    ICollection<ITrimmedCurve> curves = new List<ITrimmedCurve>();
                    foreach (INominalEdge edge in nomFace.Edges)
                    {
                        // Straight edges are copied whole with an identity transform. Any other
                        // edge is sampled into a polyline, and each consecutive pair of points
                        // becomes a chord, so only the chord endpoints are tested against the
                        // axis.
                        if (edge.ModelerEdge.IsGeometry<ILine>())
                        {
                            ITrimmedCurve trimmedLine = TrimmedCurve.Create(edge.TrimmedCurve, Matrix.Identity);
                            curves.Add(trimmedLine);
                        }
                        else
                        {
                            // Если форма сложная, то разбиваем ее на отрезки
                            IList<Point3D> polyline = new List<Point3D>(edge.TrimmedCurve.GetPolyline(PolylineAccuracy.Default));
                            for (int i = 0; i < polyline.Count - 1; i++)
                            {
                                ITrimmedCurve trimmedLine = CreateTrimmedLine(polyline[i], polyline[i + 1]);
                                // CreateTrimmedLine can yield null, and such a chord is skipped; a
                                // polyline of N points gives at most N−1 chords.
                                if (trimmedLine != null)
                                {
                                    curves.Add(trimmedLine);
                                }
                            }
                        }
                    }

                    // Для каждой прямой вычисляем произведение векторов
                    foreach (var line in curves)
                    {
                        // The scalar triple product of the normal, the axis direction and the
                        // offset from the axis origin changes sign when a point crosses the plane
                        // spanned by the normal and the axis. Its sign therefore tells on which
                        // side of the axis, within the face, each endpoint lies.
                        double mult1 = Vector.Tripple(normal, axis.Direction, line.StartPoint - axis.Origin);
                        double mult2 = Vector.Tripple(normal, axis.Direction, line.EndPoint - axis.Origin);

                        // A product within the length tolerance means the point sits on the axis,
                        // and it marks neither side. A face that only touches the axis along one
                        // edge still counts as lying on one side.
                        if (!Accuracy.LengthIsZero(mult1))
                        {
                            if (mult1 > 0)
                            {
                                right = true;
                            }
                            if (mult1 < 0)
                            {
                                left = true;
                            }
                        }

                        if (!Accuracy.LengthIsZero(mult2))
                        {
                            if (mult2 > 0)
                            {
                                right = true;
                            }
                            if (mult2 < 0)
                            {
                                left = true;
                            }
                        }
                    }

                    // A face with points on both sides straddles the axis. A face with only left
                    // points is left. Every other face is right, and this includes a face with no
                    // points off the axis, where neither flag is set.
                    if (right && left)
                    {
                        axisFaceSet.Add(p);
                    }
                    else if (left)
                    {
                        leftFaceSet.Add(p);
                    }
                    else
                    {
                        rightFaceSet.Add(p);
                    }
                }
            }

            // If every one-sided face came out on the right, the two sets are swapped, so the left
            // set is never the empty one while the right set has faces. For example, three faces
            // all on the right end up as left = 3 and right = 0.
            if (leftFaceSet.Count == 0 && rightFaceSet.Count > 0)
            {
                leftFaceSet = rightFaceSet;
                rightFaceSet = new List<SelectionPoint>();
            }
        }

        /// <summary>
        /// Возвращает коллекцию кривых выбранного сегмента. Если сегмент - составной, то разбивает его на несколько
        /// </summary>
        /// <param name="curve">выбранный сегмент</param>
        /// <returns>коллекция кривых</returns>
        public static IList<ITrimmedCurve> GetCurvesFromSelection(ISegment curve)
        {
            if (curve == null)
            {
                // A null segment gives null rather than an empty list.
                return null;
            }
            List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
            INominalEdge nomEdge = curve as INominalEdge;
            if (nomEdge != null)
            {
                // Если в качестве "рельсы" выбрано ребро аналитической геометрии, 
                // то вместо него используем копию ребра с трансформацией до глобального пространства координат
                IEdge edge = nomEdge.ModelerEdge;
                if (edge != null)
                {
                    TransformedEdge transformedEdge = edge as TransformedEdge;
                    if (transformedEdge != null)
                    {
                        curves.Add(transformedEdge.GetTransformedTrimmedCurveCopy());
                    }
                    else
                    {
                        // A plain edge is itself a trimmed curve and is added directly, without
                        // copying.
                        curves.Add(edge);
                    }
                }
            }
            else
            {
                ITrimmedCurve trCurve;
                // Any other segment, such as a sketch curve, is used only if it yields a trimmed
                // curve; otherwise nothing is added and the result stays empty.
                if (curve.TryGetTrimmedCurve(out trCurve))
                {
                    // Если форма - составная
                    if (trCurve.SubCurves.Count > 0)
                    {
                        // A composite curve is replaced by its sub-curves so each piece can be
                        // walked and oriented on its own.
                        curves.AddRange(trCurve.SubCurves);
                    }
                    else
                    {
                        curves.Add(trCurve);
                    }
                }
            }
            return curves;
        }

        /// <summary>
        /// Заполняет коллекцию кривыми по выбранным сегментам. Если сегмент - составной, то разбивает его на несколько
        /// </summary>
        /// <param name="curves">выбранные сегменты</param>
        /// <returns>коллекция кривых</returns>
        public static IList<ITrimmedCurve> GetCurvesFromSelection(IEnumerable<ISegment> curves)
        {
            // The per-segment results are concatenated in input order, so sub-curves of one
            // composite stay adjacent.
            List<ITrimmedCurve> allCurves = new List<ITrimmedCurve>();
            foreach (ISegment curve in curves)
            {
                allCurves.AddRange(GetCurvesFromSelection(curve));
            }
            return allCurves;
        }

        /// <summary>
        /// Возвращает коллекцию кривых по выбранным пользователем эскизу и ребрам. 
        /// Если сегменты - составные, то разбивает их на несколько.
        /// </summary>
        public static IList<ITrimmedCurve> GetCurvesFromSelection(ICollection<ISketchCurve> sketchCurves, ICollection<INominalEdge> nomEdges)
        {
            // Sketch curves and edges are merged into one sequence of segments before being split
            // into trimmed curves.
            return GetCurvesFromSelection(Walk.Over<ISegment>(sketchCurves, nomEdges));
        }

        /// <summary>
        /// Находит криволинейную траекторию для перемещения вдоль формы
        /// </summary>
        public static IList<ITrimmedCurve> OrderTrajectory(ICollection<ISketchCurve> nomCurves, ICollection<INominalEdge> nomEdges, 
            ICollection<INominalFace> nomFaces, double distance, Point3D start)
        {
            // Собираем полную коллекцию траекторий
            IList<ITrimmedCurve> oldCurves = GetCurvesFromSelection(nomCurves, nomEdges);
            if (oldCurves.Count == 0)
            {
                // Nothing selected: the empty list is returned and the face set is never read.
                return oldCurves;
            }

            // Only the first selected face is used, both for its normal and later for its
            // midpoint.
            IFace face = nomFaces.GetFirstMember().ModelerFace;
            Direction normal = FaceGeometry.Normal(face);
            int firstIndex = -1;
            // Starting below −1 makes the first curve that contains start win the first
            // comparison. Among the curves through start, the one whose tangent there is most
            // nearly parallel or antiparallel to the face normal is chosen. For example, |cos|
            // values 0.2 and 0.9 pick the second curve.
            double maxCos = -2;
            for (int i = 0; i < oldCurves.Count; i++)
            {
                if (oldCurves[i].ContainsPoint(start))
                {
                    double cos = Math.Abs(Vector.Dot(oldCurves[i].ProjectPoint(start).Tangent, normal));
                    if (cos > maxCos)
                    {
                        maxCos = cos;
                        firstIndex = i;
                    }
                }
            }
            if (firstIndex < 0)
            {
                // When no curve passes through start, the collected curves come back unordered and
                // untrimmed.
                return oldCurves;
            }

            // Формируем траекторию последовательным обходом
            Point3D refPoint = face.MidPoint();
            IList<ITrimmedCurve> newCurves = new List<ITrimmedCurve>();
            bool faceIsSmaller = (oldCurves[firstIndex].StartPoint - refPoint).MagnitudeSquared > 
                (oldCurves[firstIndex].EndPoint - refPoint).MagnitudeSquared;  // true, если грань меньше траектории
            double extrudedDistance = 0.0;
            // The loop stops when the curves run out or the remaining length is no longer positive
            // within tolerance.
            while (oldCurves.Count > 0 && Accuracy.LengthIsPositive(distance - extrudedDistance))
            {
                ITrimmedCurve curve = null;

                // Моделируем бегущий по траекториям курсор, начиная с центра грани
                if (newCurves.Count > 0)
                {
                    // After the first curve, the next curve is the one whose start or end equals
                    // the current reference point. Joining at its start means it is walked
                    // forward; joining at its end means it is walked backward. The first match in
                    // list order wins.
                    foreach (var oldCurve in oldCurves)
                    {
                        if (oldCurve.StartPoint == refPoint)
                        {
                            faceIsSmaller = false;
                            curve = oldCurve;
                            break;
                        }
                        else if (oldCurve.EndPoint == refPoint)
                        {
                            faceIsSmaller = true;
                            curve = oldCurve;
                            break;
                        }
                    }
                }
                else
                {
                    // Only the first iteration uses firstIndex; later curves are found by
                    // connectivity.
                    curve = oldCurves[firstIndex];  // Если первая, то не ищем
                }
                if (curve == null)
                {
                    // When no remaining curve touches the reference point, the chain ends early
                    // with the curves gathered so far.
                    break;
                }

                oldCurves.Remove(curve);
                // The reference point moves to the far end of the curve in travel direction. This
                // is taken before any reversal, so it equals the end of the curve as it is added.
                refPoint = faceIsSmaller ? curve.StartPoint : curve.EndPoint;

                // The length is taken before any trimming, so the running total always advances by
                // the full curve length.
                double curveLength = curve.Length;

                // Каждый раз кривую направляем из центра грани наружу для выдавливания
                if (faceIsSmaller)
                {
                    curve = TrimmedCurve.ReverseTrimmedCurve(curve);
                }

                // Последний короткий отрезок траектории делим для попадания в точный размер
                if (Accuracy.LengthIsPositive(extrudedDistance + curveLength - distance))
                {
                    // The fraction of the remaining length selects how much of the parameter
                    // interval to keep from its start. For example, distance 10, 7 already used
                    // and a curve of length 5 give 3/5 = 0.6. Because the full 5 is then added to
                    // the total, it reaches 12 and the loop stops.
                    curve = new TrimmedCurve(curve.Curve, new Interval(curve.Interval[0.0], curve.Interval[(distance - extrudedDistance)/curveLength]));
                }

                newCurves.Add(curve);
                extrudedDistance += curveLength;
            }
            return newCurves;
        }

        /// <summary>
        /// Формирует траекторию последовательным обходом
        /// </summary>
        public static IList<ITrimmedCurve> FormTrajectory(IList<ITrimmedCurve> sortedCurves,
            Point3D start, IDictionary<ITrimmedCurve, Point3D> starts, double distance, ICollection<INominalFace> nomFaces)
        {
            // The input list is copied so removing used curves leaves the caller's list untouched.
            // Its order matters, because the first curve containing the current point is taken.
            IList<ITrimmedCurve> oldCurves = new List<ITrimmedCurve>(sortedCurves);
            // Собираем новую коллекцию траекторий
            IList<ITrimmedCurve> curves = new List<ITrimmedCurve>();

            double extrudedDistance = 0.0;
            while (oldCurves.Count > 0 && Accuracy.LengthIsPositive(distance - extrudedDistance))
            {
                ITrimmedCurve foundCurve = null;
                // Моделируем бегущий по траекториям курсор
                foreach (ITrimmedCurve curve in oldCurves)
                {
                    if (curve.ContainsPoint(start))
                    {
                        foundCurve = curve;
                        Point3D startCurve = curve.StartPoint;
                        Point3D endCurve = curve.EndPoint;
                        double curveLength = curve.Length;
                        ITrimmedCurve directedCurve;
                        // The curve is oriented to leave from whichever end is nearer the current
                        // point. The cursor then jumps to the opposite end, which becomes the
                        // point the next curve must contain.
                        if ((startCurve - start).Magnitude < (endCurve - start).Magnitude)
                        {
                            start = endCurve;
                            directedCurve = curve;
                        }
                        else
                        {
                            start = startCurve;
                            directedCurve = TrimmedCurve.ReverseTrimmedCurve(curve);
                        }

                        // Последний короткий отрезок траектории делим для попадания в точный размер
                        if (Accuracy.LengthIsPositive(extrudedDistance + curveLength - distance))
                        {
                            // The trim uses the same fraction-of-interval rule as OrderTrajectory:
                            // with 7 of 10 used and a length of 5, the first 0.6 of the parameter
                            // range is kept.
                            directedCurve = new TrimmedCurve(directedCurve.Curve, new Interval(directedCurve.Interval[0.0], directedCurve.Interval[(distance - extrudedDistance)/curveLength]));
                        }

                        curves.Add(directedCurve);
                        extrudedDistance += curveLength;
                        break;
                    }
                }
                if (foundCurve != null)
                {
                    oldCurves.Remove(foundCurve);
                }
                else // Если у кривой на одном из концов свободный конец. Берем первую попавшуюся и выходим для создания новой отдельной формы
                {
                    // No curve contains the cursor, so the chain is broken. Pushing the total past
                    // the distance ends the loop, and only the curves found so far are returned.
                    extrudedDistance = distance + 1.0;
                }
            }
            return curves;
        }

        /// <summary>
        /// Удаляет оставшиеся грани
        /// </summary>
        public static void ClearOpenForm(INominalBody nomBody, Set<IFace> originalFaces, Set<IFace> topFaces)
        {
            ISolidBody solidBody = nomBody.Form.Body;
            // The candidates for deletion are the body's faces that are neither original nor top
            // faces.
            Set<IFace> newFaces = new Set<IFace>(solidBody.Faces);
            newFaces.RemoveRange(originalFaces);
            newFaces.RemoveRange(topFaces);

            // Удаляем промежуточные грани рельс
            using(var modifier = newFaces.GetModifier())
            {
                // Any candidate that borders an original face is dropped from the deletion set and
                // kept. The modifier collects these removals while the set is being enumerated.
                foreach (var nf in newFaces)
                {
                    foreach (var af in nf.AdjacentFaces)
                    {
                        if (originalFaces.Contains(af))
                        {
                            modifier.Remove(nf);
                            break;
                        }
                    }
                }
            }

            if (newFaces.Count > 0)
            {
                // The remaining faces are deleted through a tracker bound to the nominal body, and
                // only when at least one is left.
                solidBody.DeleteFaces(newFaces, new BodyTracker(nomBody));
            }
        }

        /// <summary>
        /// Прилипание одной грани к другой грани
        /// </summary>
        public static bool SnapToFace(ITracker tracker, IFace extrudedFace, ISurface snapSurface, Point3D? seedPoint)
        {
            if (snapSurface == null)
            {
                return false;
            }
            if (extrudedFace == null)
            {
                return false;
            }
            // The body is cast to ISolidBody, so a face on any other kind of body fails here.
            ISolidBody body = (ISolidBody)extrudedFace.Body;
            Set<IFaceGeometry> faceGeoms = new Set<IFaceGeometry>();
            // A single face geometry replaces the extruded face's surface with the snap surface;
            // the optional seed point goes with it. The result is whatever the modeler's
            // replacement reports.
            faceGeoms.Add(new FaceGeometry(extrudedFace, snapSurface, seedPoint));
            return body.ReplaceFaceGeometry(faceGeoms, EmptyCollection<IEdgeGeometry>.Default, null, null, null, tracker, null);
        }

        /// <summary>
        /// Определение зеркальных граней
        /// </summary>
        public static bool FindReflections(Set<INominalFace> nomFaces, IDatum datum)
        {
            // Without a datum plane there is nothing to reflect across.
            if (datum.Plane == null)
            {
                return false;
            }
            INominalFace[] inominalFaces = nomFaces.ToArray();
            int count = inominalFaces.Length;

            // Faces are compared pairwise with j > i, so each unordered pair is checked once.
            // Deleted faces, and faces with no live modeler face, are skipped on either side.
            for (int i = 0; i < count - 1; i++)
            {
                if (inominalFaces[i].IsDeleted)
                {
                    continue;
                }
                IFace firstFace = inominalFaces[i].ModelerFace;
                if (firstFace != null && !firstFace.IsDeleted)
                {
                    INominalBody nominalBody = inominalFaces[i].Parent;
                    INominalFace mirrorInominalFace = null;
                    for (int j = i + 1; j < count; j++)
                    {
                        if (inominalFaces[j].IsDeleted)
                        {
                            continue;
                        }
                        IFace secondFace = inominalFaces[j].ModelerFace;
                        if (secondFace == null || secondFace.IsDeleted)
                        {
                            continue;
                        }
                        // For face i, the first later face that mirrors it across the datum and is
                        // not already linked to it is taken. Each face therefore gains at most one
                        // new partner as the first member per call.
                        if (MirrorRelationshipHelper.CheckMirrorRelationship(firstFace, secondFace, datum) 
                            && !MirrorRelationshipHelper.IsMirrorExist(inominalFaces[i], inominalFaces[j]))
                        {
                            mirrorInominalFace = inominalFaces[j];
                            break;
                        }
                    }
                    // A relationship is created only when both faces' bodies share the same parent
                    // part, and it is stored under that part. The method returns false on every
                    // path.
                    if (mirrorInominalFace != null && nominalBody.Parent == mirrorInominalFace.Parent.Parent)
                    {
                        MirrorRelationship.Create(nominalBody.Parent, inominalFaces[i], mirrorInominalFace, datum);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Обновление отношений зеркального отражения
        /// </summary>
        public static bool UpdateReflections(ICollection<INominalFace> nomFaces)
        {
            Set<INominalBody> allNominalBodies = new Set<INominalBody>();
            Set<INominalFace> allFaces = new Set<INominalFace>();
            foreach (var face in nomFaces)
            {
                // Each body is updated once, however many of its faces are passed. Deleted faces
                // are skipped.
                if (face.IsDeleted || allNominalBodies.Contains(face.Parent))
                {
                    continue;
                }
                face.Parent.Update();
                allNominalBodies.Add(face.Parent);
                // All faces of the touched bodies are re-checked, not only the faces that were
                // passed in.
                allFaces.AddRange(face.Parent.Faces);
            }
                    
            foreach (var face in allFaces)
            {
                UpdateMirrorRelationships(face);
            }
            return false;
        }

        /// <summary>
        /// Обновление отношений зеркального отражения на одной грани
        /// </summary>
        public static void UpdateMirrorRelationships(INominalFace nomFace)
        {
            // Relationships are looked up under the part that owns the face's body, which is where
            // FindReflections creates them.
            foreach (var relationship in nomFace.Parent.Parent.GetChildren<IMirrorRelationship>())
            {
                if (relationship.FirstFace == nomFace || relationship.SecondFace == nomFace)
                {
                    INominalFace oppositeFace = relationship.GetOtherFace(nomFace);
                    // A relationship is deleted when its other face is gone, deleted, or no longer
                    // mirrors this face across the stored datum.
                    if (oppositeFace == null || oppositeFace.IsDeleted || !MirrorRelationshipHelper.CheckMirrorRelationship(
                        nomFace.ModelerFace, oppositeFace.ModelerFace, relationship.Datum))
                    {
                        relationship.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Only a Unite on a sheet-metal or mixed sheet-metal part does anything here. The faces
        /// and edges of every junction are marked as preferred survivors, so when the boolean
        /// merges coincident topology it keeps these entities.
        /// </summary>
        private static void PrepareToTrackSheetMetalObjectTopology(
            INominalBody targetNomBody, OblaLio.Modeler.BooleanOperation booleanOperation, BodyTracker tracker)
        {
            if (booleanOperation == OblaLio.Modeler.BooleanOperation.Unite)
            {
                IPart part = targetNomBody.Parent;
                if (part.Type == OblaLio.PartType.SheetMetal ||
                    part.Type == OblaLio.PartType.MixedSheetMetal)
                {
                    foreach (var junction in part.GetChildren<OblaLio.SheetMetal.ISheetMetalJunction>())
                    {
                        foreach (var face in junction.Faces)
                        {
                            tracker.AddPreferredSurvivorForMerging(face);
                            tracker.AddPreferredSurvivorsForMerging(face.Edges);
                        }
                    }
                }
            }
        }

        public static bool BooleanNominalBodies(
            INominalBody targetNomBody, INominalBody toolNomBody, OblaLio.Modeler.BooleanOperation booleanOperation, 
            OblaLio.Modeler.BooleanOptions boolOptions, ICollection<INominalBody> additionalNomBodies, BodyTracker tracker)
        {
            // The command can abort here before any body is modified.
            Session.Current.CheckCommandAborted();
            // The operation runs on master bodies, so for an occurrence the change is made to its
            // master.
            INominalBody targetMasterBody = Occurrence.GetMaster(targetNomBody);
            INominalBody toolMasterBody = Occurrence.GetMaster(toolNomBody);
            if (tracker == null)
            {
                tracker = new BodyTracker(targetMasterBody, new INominalBody[] { toolMasterBody });
            }
            ISolidBody targetBody = targetMasterBody.Form.Body;
            ISolidBody toolBody = toolMasterBody.Form.Body;

            // The caller's IgnoreToolFaceColor value is saved and restored on both exit paths;
            // during the operation it is true only for Cut.
            bool ignoreToolFaceColor = tracker.IgnoreToolFaceColor;
            tracker.IgnoreToolFaceColor = booleanOperation == OblaLio.Modeler.BooleanOperation.Cut;

            // AllowDisjoint on the options is overwritten according to the operation type.
            boolOptions.AllowDisjoint = NominalBody.GetAllowDisjoint(booleanOperation);

            PrepareToTrackSheetMetalObjectTopology(targetNomBody, booleanOperation, tracker);

            Box firstBounds = targetBody.GetBoundingBox(Matrix.Identity);
            Box secondBounds = toolBody.GetBoundingBox(Matrix.Identity);
            // When the bounding boxes do not overlap, the boolean is skipped and the method falls
            // through to the no-change path.
            if (!Box.Intersect(firstBounds, secondBounds).IsEmpty)
            {
                bool changed = targetBody.Boolean(toolBody, booleanOperation, boolOptions, tracker, null);
                tracker.IgnoreToolFaceColor = ignoreToolFaceColor;
                if (changed)
                {
                    // The tracker splits off any separate lumps the operation produced.
                    ICollection<INominalBody> separateBodies = tracker.SeparateBodies(true);

                    // Убеждаемся и привязываем инструмент к основному телу, если после объединения получился целостный объект
                    if (tracker.NominalBodyTracker != null && booleanOperation == OblaLio.Modeler.BooleanOperation.Unite)
                    {
                        // After a Unite, the tool body is recorded as surviving into the target
                        // body.
                        tracker.NominalBodyTracker.PutItemToSurvivors(toolMasterBody, new List<INominalBody> { targetMasterBody });
                    }

                    // With no separate lumps, the result is a single body and nothing more needs
                    // recording.
                    if (separateBodies.Count == 0)
                    {
                        return true;
                    }

                    if (tracker.NominalBodyTracker != null)
                    {
                        // The separate lumps are recorded as survivors of the target and added to
                        // the caller's collection, when one is given.
                        tracker.NominalBodyTracker.PutItemToSurvivors(targetMasterBody, separateBodies);
                    }

                    if (additionalNomBodies != null)
                    {
                        foreach (var s in separateBodies)
                        {
                            additionalNomBodies.Add(s);
                        }
                    }
                    return true;
                }
            }
            tracker.IgnoreToolFaceColor = ignoreToolFaceColor;
            // On no change, from disjoint boxes or a boolean that changed nothing, the tool body
            // is added to the caller's collection and false is returned.
            if (additionalNomBodies != null)
            {
                additionalNomBodies.Add(toolNomBody);
            }
            return false;
        }

        /// <summary>
        /// Объединяет два тела
        /// </summary>
        public static bool UniteNominalBodies(INominalBody targetNomBody, INominalBody toolNomBody, bool allowDisjoint,
            INominalBodyTracker nomBodyTracker, OblaLio.Modeler.IModelerStatus modelerStatus)
        {
            // This is the same as the overload below with non-manifold results not allowed.
            return UniteNominalBodies(targetNomBody, toolNomBody, allowDisjoint, false, nomBodyTracker, modelerStatus);
        }

        /// <summary>
        /// Объединяет два тела
        /// </summary>
        public static bool UniteNominalBodies(INominalBody targetNomBody, INominalBody toolNomBody, bool allowDisjoint,
            bool allowNonManifold, INominalBodyTracker nomBodyTracker, OblaLio.Modeler.IModelerStatus modelerStatus)
        {
            // Unlike BooleanNominalBodies, this works on the given bodies without resolving
            // masters, and always builds a fresh tracker around the supplied nominal body tracker.
            // The fuse result is returned unchanged.
            Session.Current.CheckCommandAborted();
            BodyTracker tracker = new BodyTracker(targetNomBody, nomBodyTracker, new INominalBody[] { toolNomBody });
            ISolidBody targetBody = targetNomBody.Form.Body;
            ISolidBody toolBody = toolNomBody.Form.Body;
            if (targetBody.Fuse(CollectionHelper.Create(toolBody), allowNonManifold, allowDisjoint, true, tracker, modelerStatus))
            {
                return true;
            }
            return false;
        }
    }
}
