/*
 * Turns circular edges of a part into hole table entries: MakeHoleTableFeatures filters candidate
 * evaluations with IsHoleTableFeature, wraps each accepted edge, plus the nominal hole found for
 * it if any, in a HoleTableFeature, merges entries that share one position in the table frame's
 * X/Y plane, then sorts the result. Each entry stores only monikers and resolves them again
 * against the parent table's context whenever FeatureEvaluations is enumerated. The constructor
 * measures the edge once and caches a display origin and radius, plus a part-space origin and a
 * smallest-face radius. The merge step and the comparers use those cached part-space values as
 * keys. The comparers order entries by that radius, then by hole attributes, then by position.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;

namespace OblaLio.Annotations
{
    public class HoleTableFeature : IHoleTableFeature
    {
        /// <summary>
        /// Table whose Context resolves the monikers; in MakeHoleTableFeatures its frame and faces
        /// also define the view plane.
        /// </summary>
        private IHoleTable parent;
        /// <summary>
        /// As built by MakeHoleTableFeatures this holds the circular edge first, then the nominal
        /// hole when one was found; GetNominalHole and CompareRadiusAndNominalHole rely on that
        /// order.
        /// </summary>
        private List<IMoniker<IEvaluation>> featureMonikers;
        /// <summary>
        /// Center of the edge's circle as the evaluation reports it; for an edge occurrence it is
        /// taken before the switch to the master edge.
        /// </summary>
        private Point3D origin;
        /// <summary>
        /// Circle radius shown for the entry; MakeHoleTableFeatures may raise it through the setter
        /// so a merged entry keeps the largest radius of its coincident edges.
        /// </summary>
        private double radius;

        // for sorting
        private Point3D originInPartSpace;
        /// <summary>
        /// Smallest radius found among the faces around the master edge; it stays Double.MaxValue
        /// if no adjacent face is a cylinder, cone, torus or sphere, and it is the primary merge
        /// and sort key.
        /// </summary>
        private double radiusInPartSpace;

        public HoleTableFeature()
        {
        }

        /// <summary>
        /// Measures each resolved edge that has circle geometry, and if several qualify the last
        /// one overwrites the cached values; if none does, origin and radius stay at Point3D.Origin
        /// and 0 and the part-space fields keep their defaults.
        /// </summary>
        public HoleTableFeature(IHoleTable parent, ICollection<IMoniker<IEvaluation>> monikers)
        {
            this.parent = parent;
            featureMonikers = new List<IMoniker<IEvaluation>>(monikers);
            origin = Point3D.Origin;
            radius = 0.0;
            foreach (IEvaluation eval in FeatureEvaluations)
            {
                if (eval is INominalEdge edge)
                {
                    ICircle circle = edge.GetGeometry<ICircle>();
                    if (circle != null)
                    {
                        origin = circle.Origin;
                        radius = circle.Radius;

                        // An occurrence's geometry may be placed outside part space, so the master
                        // edge and its circle supply the part-space origin and are used for the
                        // face walk below.
                        if (edge is INominalEdgeOcc edgeOcc)
                        {
                            edge = edgeOcc.Master;
                            circle = edge.GetGeometry<ICircle>();
                        }
                        originInPartSpace = circle.Origin;
                        // Starting at Double.MaxValue lets the first radius found replace it;
                        // every branch below can only lower it.
                        double distance = Double.MaxValue;
                        foreach (INominalFace face in edge.Faces)
                        {
                            if (face.IsGeometry<ICylinder>())
                            {
                                ICylinder cyl = face.GetGeometry<ICylinder>();
                                if (distance > cyl.Radius)
                                {
                                    distance = cyl.Radius;
                                }
                            }
                            else if (face.IsGeometry<ICone>())
                            {
                                // A cone alone does not give the bore size, so its own radius is
                                // one candidate and cylinders reached through the cone's other
                                // edges are further candidates.
                                ICone cone = face.GetGeometry<ICone>();
                                if (distance > cone.Radius)
                                {
                                    distance = cone.Radius;
                                }
                                foreach (INominalEdge edge2 in face.Edges)
                                {
                                    // Skipping the measured edge means only faces beyond the cone
                                    // are visited, and the face2 != face test keeps the cone
                                    // itself out.
                                    if (edge2 != edge)
                                    {
                                        foreach (INominalFace face2 in edge2.Faces)
                                        {
                                            if (face2 != face && face2.IsGeometry<ICylinder>())
                                            {
                                                ICylinder cyl = face2.GetGeometry<ICylinder>();
                                                if (distance > cyl.Radius)
                                                {
                                                    distance = cyl.Radius;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (face.IsGeometry<ITorus>() || face.IsGeometry<ISphere>())
                            {
                                // For a torus or sphere face the edge circle's own radius is the
                                // candidate, and cylinders beyond the face are then checked as in
                                // the cone branch.
                                if (distance > circle.Radius)
                                {
                                    distance = circle.Radius;
                                }
                                foreach (INominalEdge edge2 in face.Edges)
                                {
                                    if (edge2 != edge)
                                    {
                                        foreach (INominalFace face2 in edge2.Faces)
                                        {
                                            if (face2 != face && face2.IsGeometry<ICylinder>())
                                            {
                                                ICylinder cyl = face2.GetGeometry<ICylinder>();
                                                if (distance > cyl.Radius)
                                                {
                                                    distance = cyl.Radius;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        radiusInPartSpace = distance;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the cached values instead of measuring again; the moniker list is a new list, but
        /// it holds the same moniker references as the source.
        /// </summary>
        public HoleTableFeature(IHoleTableFeature other, IHoleTable parent)
        {
            this.parent = parent;
            featureMonikers = new List<IMoniker<IEvaluation>>(other.FeatureMonikers);
            origin = other.Origin;
            radius = other.Radius;
            originInPartSpace = other.OriginInPartSpace;
            radiusInPartSpace = other.RadiusInPartSpace;
        }

        public IList<IMoniker<IEvaluation>> FeatureMonikers { get { return featureMonikers; } }

        /// <summary>
        /// Resolves lazily on each enumeration against parent.Context and skips monikers that
        /// resolve to null or to a deleted evaluation, so the result can be shorter than
        /// FeatureMonikers.
        /// </summary>
        public IEnumerable<IEvaluation> FeatureEvaluations
        {
            get
            {
                foreach (var m in featureMonikers)
                {
                    IEvaluation eval = m.Resolve(parent.Context);
                    if (eval != null && !eval.IsDeleted)
                    {
                        yield return eval;
                    }
                }
                yield break;
            }
        }

        public Point3D Origin => origin;

        public double Radius { get => radius; set => radius = value; }

        public Point3D OriginInPartSpace => originInPartSpace;

        public double RadiusInPartSpace => radiusInPartSpace;

        /// <summary>
        /// Returns the second surviving evaluation as a nominal hole; it returns null when fewer
        /// than two resolve or when the second one is not an INominalHole.
        /// </summary>
        public INominalHole GetNominalHole
        {
            get
            {
                List<IEvaluation> list = new List<IEvaluation>(FeatureEvaluations);
                if (list.Count < 2)
                {
                    return null;
                }
                return list[1] as INominalHole;
            }

        }
        /// <summary>
        /// Returns an empty list when the table has no faces or when the first face's normal is
        /// zero; only that first normal serves as the depth direction for every candidate.
        /// </summary>
        internal static List<IHoleTableFeature> MakeHoleTableFeatures(IHoleTable parent, IEnumerable<IEvaluation> faceObjectsForHoleTable)
        {
            List<IHoleTableFeature> features = new List<IHoleTableFeature>();
            Direction facesDir = Direction.Zero;
            foreach (INominalFace face in parent.Faces)
            {
                facesDir = FaceGeometry.Normal(face.ModelerFace);
                break;
            }
            if (facesDir.IsZero)
            {
                return features;
            }
            // Frame axes DirX and DirY define the table's plane, and entries are compared only by
            // their projections onto these axes.
            IFrame frame = parent.FrameInPartSpace;
            foreach (IEvaluation eval in faceObjectsForHoleTable)
            {
                if (IsHoleTableFeature(eval, facesDir, out INominalHole nominalHole))
                {
                    IMoniker<IEvaluation>[] monikers;
                    if (nominalHole == null)
                    {
                        monikers = new IMoniker<IEvaluation>[] { eval.Moniker };
                    }
                    else
                    {
                        IMoniker<IEvaluation> holeMoniker = ((IEvaluation)nominalHole).Moniker;
                        monikers = new IMoniker<IEvaluation>[] { eval.Moniker, holeMoniker };
                    }
                    // Each candidate is measured before merging, because the merge compares
                    // part-space origin and radius.
                    IHoleTableFeature feature = new HoleTableFeature(parent, monikers);
                    Point3D featureCenter = feature.OriginInPartSpace;
                    double featureRadius = feature.RadiusInPartSpace;
                    // The loop runs again whenever notDone is set to false, because after one
                    // coincident entry is removed another coincident entry may still be in the
                    // list.
                    bool notDone = false;
                    while (!notDone)
                    {
                        notDone = true;
                        foreach (IHoleTableFeature previousFeature in features)
                        {
                            double previousX = previousFeature.OriginInPartSpace.GetProjection(frame.DirX);
                            double currentX = featureCenter.GetProjection(frame.DirX);
                            double previousY = previousFeature.OriginInPartSpace.GetProjection(frame.DirY);
                            double currentY = featureCenter.GetProjection(frame.DirY);

                            // Matching X and Y within length tolerance means both edges lie on one
                            // axis as seen in the table's plane, so only one entry per position
                            // survives.
                            if (Accuracy.EqualLengths(previousX, currentX) && Accuracy.EqualLengths(previousY, currentY))
                            {
                                // The entry with the smaller part-space radius wins, and ties keep
                                // the existing one. Example: existing RadiusInPartSpace 3 and
                                // Radius 5 against new RadiusInPartSpace 2 and Radius 2 removes
                                // the existing entry and gives the new one Radius 5. With the
                                // values swapped, the new entry is dropped and the existing one is
                                // raised to Radius 5.
                                if (previousFeature.RadiusInPartSpace <= featureRadius)
                                {
                                    if (previousFeature.Radius < feature.Radius)
                                    {
                                        previousFeature.Radius = feature.Radius;
                                    }
                                    feature = null;
                                    break;
                                }

                                if (feature.Radius < previousFeature.Radius)
                                {
                                    feature.Radius = previousFeature.Radius;
                                }
                                // Breaking right after Remove stops the foreach from enumerating
                                // the changed list, which would throw; the outer loop then scans
                                // again.
                                features.Remove(previousFeature);
                                notDone = false;
                                break;
                            }
                        }
                    }
                    if (feature != null)
                    {
                        features.Add(feature);
                    }
                }
            }
            SortHoleTableFeatures(parent, features);
            return features;
        }

        /// <summary>
        /// Accepts only closed circular edges that bound a face whose normal points toward its axis
        /// or center, and reports the nominal hole found from that face if there is one. Faces are
        /// tried in order. A cylinder face decides the result at once, while a cone, torus or
        /// sphere face that fails its test falls through to the next face.
        /// </summary>
        internal static bool IsHoleTableFeature(IEvaluation eval, Direction facesDir, out INominalHole nominalHole)
        {
            nominalHole = null;

            INominalEdge edge = eval as INominalEdge;
            if (edge == null)
            {
                return false;
            }
            ICircle circle = edge.GetGeometry<ICircle>();
            if (circle == null)
            {
                return false;
            }
            IEdge medge = edge.ModelerEdge;
            // Equal start and end points mark a full circle, so an arc is rejected.
            if (medge.StartPoint != medge.EndPoint)
            {
                return false;
            }

            foreach (INominalFace face in edge.Faces)
            {
                if (face.IsGeometry<ICylinder>())
                {
                    Point3D itemPoint = medge.MidPoint;
                    Direction normalDirection = FaceGeometry.Normal(face.ModelerFace, itemPoint);
                    // A step of one radius along the face normal from the edge midpoint lands on
                    // the circle center only when the normal points toward the axis; otherwise the
                    // cylinder is rejected.
                    if ((itemPoint + circle.Radius * normalDirection) != circle.Origin)
                    {
                        return false;
                    }

                    // The edge must lie further along facesDir than some other edge of the same
                    // cylinder. The opposite rim, or a cylinder with no other edge, returns false.
                    foreach (INominalEdge otherEdge in face.Edges)
                    {
                        if (otherEdge != edge)
                        {
                            Point3D otherEdgePoint = otherEdge.ModelerEdge.MidPoint;
                            if (itemPoint.GetProjection(facesDir) > otherEdgePoint.GetProjection(facesDir))
                            {
                                nominalHole = NominalHole.GetNominalHole(face);
                                return true;
                            }
                        }
                    }

                    return false;
                }
                else if (face.IsGeometry<ICone>())
                {
                    Point3D itemPoint = medge.MidPoint;
                    Direction normalDirection = FaceGeometry.Normal(face.ModelerFace, itemPoint);
                    // A positive dot product between the face normal and the direction to the
                    // circle center means the cone surface faces inward; otherwise the next face
                    // is tried.
                    Direction dir = (circle.Origin - itemPoint).Direction;
                    double dot = Vector.Dot(dir, normalDirection);
                    if (dot <= 0)
                    {
                        continue;
                    }
                    nominalHole = NominalHole.GetNominalHole(face);
                    return true;
                }
                else if (face.IsGeometry<ITorus>())
                {
                    ITorus torus = face.GetGeometry<ITorus>();
                    // The torus is tested at the middle of its parameter range: the direction from
                    // that point to its projection on the axis must agree with the face normal.
                    Point3D itemPoint = face.ModelerFace.EvalProportion(0.5, 0.5).Point;
                    Point3D p = torus.Axis.ProjectPoint(itemPoint).Point;
                    Direction normalDirection = FaceGeometry.Normal(face.ModelerFace, itemPoint);
                    Direction dir = (p - itemPoint).Direction;
                    double dot = Vector.Dot(dir, normalDirection);
                    if (dot <= 0)
                    {
                        continue;
                    }
                    nominalHole = NominalHole.GetNominalHole(face);
                    return true;
                }
                else if (face.IsGeometry<ISphere>())
                {
                    ISphere sphere = face.GetGeometry<ISphere>();
                    Point3D itemPoint = face.ModelerFace.EvalProportion(0.5, 0.5).Point;
                    Direction normalDirection = FaceGeometry.Normal(face.ModelerFace, itemPoint);
                    // The sphere passes when a step of one radius along the normal from its
                    // mid-parameter point reaches the center.
                    if ((itemPoint + normalDirection * sphere.Radius) == sphere.Origin)
                    {
                        nominalHole = NominalHole.GetNominalHole(face);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sorts in place: larger part-space radius first, then by hole attributes, then higher
        /// DirY projection first, and for equal Y lower DirX first.
        /// </summary>
        private static void SortHoleTableFeatures(IHoleTable parent, List<IHoleTableFeature> holeTableFeatures)
        {
            if (holeTableFeatures == null || holeTableFeatures.Count < 2)
            {
                return;
            }
            IFrame frame = parent.FrameInPartSpace;
            holeTableFeatures.Sort(delegate (IHoleTableFeature f1, IHoleTableFeature f2)
            {
                int value = CompareRadiusAndNominalHole(f1, f2);
                if (value != 0)
                {
                    return value;
                }
                // Example: f1 at Y 10 and f2 at Y 4 give 4 - 10 = -6, so f1 comes first; only when
                // Y agrees within tolerance does X decide, and f1 at X 2 then comes before f2 at X
                // 7.
                double projection = (f2.OriginInPartSpace.GetProjection(frame.DirY) - f1.OriginInPartSpace.GetProjection(frame.DirY));
                if (Accuracy.LengthIsZero(projection))
                {
                    projection = (f1.OriginInPartSpace.GetProjection(frame.DirX) - f2.OriginInPartSpace.GetProjection(frame.DirX));
                }
                if (!Accuracy.LengthIsZero(projection))
                {
                    return projection < 0 ? -1 : 1;
                }
                return 0;
            });
        }

        /// <summary>
        /// Returns -1 when f1 should come first. Example: RadiusInPartSpace 4 for f1 and 3 for f2
        /// gives diff -1, so f1 comes first. Equal radii fall back to the moniker count, where the
        /// lower count comes first, then to the resolved count, and then to the second evaluations,
        /// where one without a nominal hole comes first.
        /// </summary>
        internal static int CompareRadiusAndNominalHole(IHoleTableFeature f1, IHoleTableFeature f2)
        {
            double diff = f2.RadiusInPartSpace - f1.RadiusInPartSpace;
            if (Accuracy.LengthIsZero(diff))
            {
                // The tie-breaks apply only if at least one entry has a second moniker, so two
                // edge-only entries of equal radius compare equal here.
                if (f2.FeatureMonikers.Count > 1 || f1.FeatureMonikers.Count > 1)
                {
                    diff = f1.FeatureMonikers.Count - f2.FeatureMonikers.Count;
                    if (Accuracy.LengthIsZero(diff))
                    {
                        List<IEvaluation> f1Evals = new List<IEvaluation>(f1.FeatureEvaluations);
                        List<IEvaluation> f2Evals = new List<IEvaluation>(f2.FeatureEvaluations);
                        diff = f1Evals.Count - f2Evals.Count;
                        if (Accuracy.LengthIsZero(diff) && f1Evals.Count > 1 && f2Evals.Count > 1)
                        {
                            INominalHole hole1 = f1Evals[1] as INominalHole;
                            INominalHole hole2 = f2Evals[1] as INominalHole;
                            if (hole1 != null && hole2 == null)
                            {
                                diff = 1.0;
                            }
                            else if (hole1 == null && hole2 != null)
                            {
                                diff = -1.0;
                            }
                            else
                            {
                                diff = CompareNominalHole(hole1, hole2);
                            }
                        }
                    }
                }
            }

            if (!Accuracy.LengthIsZero(diff))
            {
                return diff < 0 ? -1 : 1;
            }
            return 0;
        }

        /// <summary>
        /// Compares two holes field by field and returns at the first difference: names by
        /// string.Compare, then fit, depths, diameters, angles, depth measurement and tap depth.
        /// For each optional field, a missing value sorts before a present one.
        /// </summary>
        internal static int CompareNominalHole(INominalHole h1, INominalHole h2)
        {
            int value = string.Compare(h1.SeriesName, h2.SeriesName);
            if (value != 0)
            {
                return value;
            }

            value = string.Compare(h1.FastenerName, h2.FastenerName);
            if (value != 0)
            {
                return value;
            }

            if (h1.HoleFit == null && h2.HoleFit != null)
            {
                return -1;
            }
            if (h1.HoleFit != null && h2.HoleFit == null)
            {
                return 1;
            }
            if (h1.HoleFit != null && h2.HoleFit != null)
            {
                // Fit values are compared by plain subtraction, so only the sign of the result is
                // meaningful, not its size.
                value = h1.HoleFit.Value - h2.HoleFit.Value;
            }
            if (value != 0)
            {
                return value;
            }

            value = Compare(h1.HoleDepth, h2.HoleDepth);
            if (value != 0)
            {
                return value;
            }
            value = Compare(h1.HoleDepth, h2.HoleDepth);

            if (value != 0)
            {
                return value;
            }
            value = Compare(h1.CounterboreDepth, h2.CounterboreDepth);

            if (value != 0)
            {
                return value;
            }
            value = Compare(h1.CounterboreDiameter, h2.CounterboreDiameter);

            if (value != 0)
            {
                return value;
            }
            value = Compare(h1.CountersinkAngle, h2.CountersinkAngle);

            if (value != 0)
            {
                return value;
            }
            value = Compare(h1.CountersinkDiameter, h2.CountersinkDiameter);

            if (value != 0)
            {
                return value;
            }
            value = Compare(h1.DrillPointAngle, h2.DrillPointAngle);

            if (value != 0)
            {
                return value;
            }

            if (h1.DepthMeasurement == null && h2.DepthMeasurement != null)
            {
                return -1;
            }
            if (h1.DepthMeasurement != null && h2.DepthMeasurement == null)
            {
                return 1;
            }
            if (h1.DepthMeasurement != null && h2.DepthMeasurement != null)
            {
                // Depth measurements are compared by their underlying integer values.
                value = (int)h1.DepthMeasurement - (int)h2.DepthMeasurement;
            }
            if (value != 0)
            {
                return value;
            }

            value = Compare(h1.TapDepth, h2.TapDepth);

            return value;

            // Local comparer for optional values: null sorts before a value, and two values whose
            // difference passes Accuracy.LengthIsZero count as equal.
            int Compare(double? v1, double? v2)
            {
                if (v1 == null && v2 != null)
                {
                    return -1;
                }
                if (v1 != null && v2 == null)
                {
                    return 1;
                }

                if (v1 != null && v2 != null)
                {
                    double diff = v1.Value - v2.Value;
                    return Accuracy.LengthIsZero(diff) ? 0 : diff < 0 ? -1 : 1;
                }
                return 0;
            }
        }
    }
}
