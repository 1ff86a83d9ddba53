/*
 * Defines a point that lies a fixed proportion of the way along a derived trimmed curve and
 * recomputes it from that curve on every evaluation. TryCreate and CopyAndSetForm turn a 3D point
 * into a proportion through PointOnSegment, while the point and tangent queries evaluate the
 * current curve at that proportion. Validity, dependence and determinants are those of the
 * underlying curve geometry, and each surviving curve after invalidation gets a new point at the
 * same proportion. Every copy keeps the proportion and either shares or remaps the curve
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using OblaLio.Api;
using OblaLio.Drawing;
using OblaLio.Collections;
using OblaLio;

namespace OblaLio
{
    [Serializable]
    public class PointAlongTrimmedCurve : DerivedGeometryBase, IDerivedPointGeometry, IHasExtremes, IHasTangent
    {
        /// <summary>
        /// Reversal leaves the point where it is: the clone keeps the same curve reference and the
        /// same proportion.
        /// </summary>
        public IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry)base.MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }

        /// <summary>
        /// The frozen copy is a shallow clone; the context and predicate are not consulted.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry)base.MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        /// <summary>
        /// Returns null on any failed step: a missing argument, an invalid curve, a curve that is
        /// not also an IDerivedAxisGeometry, an axis or trimmed curve that does not derive, or a
        /// point that PointOnSegment cannot convert. sheetPlane and the derived axis are only
        /// checked and do not enter the result.
        /// </summary>
        public static PointAlongTrimmedCurve TryCreate(IEvalContext context, IDerivedTrimmedCurveGeometry trimCurveGeometry,
            IPlane sheetPlane, Point3D point)
        {
            if (context == null || trimCurveGeometry== null || sheetPlane == null)
            {
                return null;
            }
            if (!trimCurveGeometry.IsValid(context.Document))
            {
                return null;
            }
            IDerivedAxisGeometry axisDerivedGeometry = trimCurveGeometry as IDerivedAxisGeometry;
            if (axisDerivedGeometry == null)
            {
                return null;
            }
            ILine axis = axisDerivedGeometry.GetDerivedGeometry(context, true);
            if (axis == null)
            {
                return null;
            }
            // Both derivations here pass true for forcePaperSpace, so the proportion is measured
            // on the paper-space curve.
            ITrimmedCurve trimCurve = trimCurveGeometry.GetDerivedGeometry(context, true);
            if (trimCurve == null)
            {
                return null;
            }
            double proportion;
            if (!PointOnSegment.TryGetProportion(trimCurve, point, out proportion))
            {
                return null;
            }

            return new PointAlongTrimmedCurve(trimCurveGeometry, proportion);
        }

        /// <summary>
        /// The proportion is stored without a range check and later passed unchanged to
        /// EvalProportion.
        /// </summary>
        public PointAlongTrimmedCurve(IDerivedTrimmedCurveGeometry trimmedGeometry, double proportion)
        {
            this.trimmedGeometry = trimmedGeometry;
            this.proportion = proportion;
        }

        public PointAlongTrimmedCurve(PointAlongTrimmedCurve other) : base(other)
        {
            this.trimmedGeometry = other.trimmedGeometry;
            this.proportion = other.proportion;
        }

        protected PointAlongTrimmedCurve()
        {
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return this.trimmedGeometry.Determinants(context);
        }

        public bool IsValid(IDocument doc)
        {
            return this.trimmedGeometry.IsValid(doc);
        }

        /// <summary>
        /// While the curve is still valid, the method returns true with an empty survivor
        /// collection. Otherwise it returns false, and each surviving curve becomes a new point at
        /// this same proportion.
        /// </summary>
        public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedPointGeometry> survivors)
        {
            ICollection<IDerivedTrimmedCurveGeometry> survivingTrimmedGeometry;
            if (this.trimmedGeometry.IsValidOrGetSurvivors(doc, out survivingTrimmedGeometry))
            {
                survivors = OblaLio.Collections.EmptyCollection<IDerivedPointGeometry>.Default;
                return true;
            }

            survivors = survivingTrimmedGeometry.Select<IDerivedTrimmedCurveGeometry, PointAlongTrimmedCurve>(
                survivor =>
                {
                    return new PointAlongTrimmedCurve(survivor, this.proportion);
                }).ToArray();
            return false;
        }

        public bool IsDependentOn(IEvaluation eval)
        {
            return this.trimmedGeometry.IsDependentOn(eval);
        }

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        protected override bool EqualData(IDerivedGeometry other)
        {
            PointAlongTrimmedCurve otherData = other as PointAlongTrimmedCurve;
            if (otherData == null)
            {
                return false;
            }

            // Proportions are compared with the Accuracy.EqualDoubles tolerance rather than exact
            // equality.
            return trimmedGeometry.Equals(otherData.trimmedGeometry)
                && Accuracy.EqualDoubles(this.proportion, otherData.proportion);
        }

        /// <summary>
        /// Re-measures the proportion of newPoint on the paper-space curve. If the curve does not
        /// derive or the point cannot be converted, the old proportion is kept, and the copy sits
        /// where the original does.
        /// </summary>
        public IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
        {
            double newProportion = proportion;
            ITrimmedCurve trimCurve = trimmedGeometry.GetDerivedGeometry(context, true);
            if (trimCurve == null || !PointOnSegment.TryGetProportion(trimCurve, newPoint, out newProportion))
            {
                // TryGetProportion assigns its out parameter even when it fails, so the old value
                // must be restored here.
                newProportion = proportion;
            }
            return new PointAlongTrimmedCurve(trimmedGeometry, newProportion);
        }

        /// <summary>
        /// Null when the curve does not derive in the context or EvalProportion returns null for
        /// the stored proportion.
        /// </summary>
        private Point3D? GetPoint(IEvalContext context, bool forcePaperSpace)
        {
            var trim = trimmedGeometry.GetDerivedGeometry(context, forcePaperSpace);
            if (trim is null)
            {
                return null;
            }

            var curveEval = trim.EvalProportion(proportion);
            if (curveEval is null)
            {
                return null;
            }
            return curveEval.Point;
        }

        /// <summary>
        /// The direction arguments are ignored because a point's extreme in any direction is the
        /// point itself; on failure the out value is the origin.
        /// </summary>
        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            Point3D? point = this.GetPoint(context, forcePaperSpace);
            if (point is null)
            {
                extremePoint = Point3D.Origin;
                return false;
            }

            extremePoint = point.Value;
            return true;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext,
            RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry temp;
            bool retVal = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out temp);
            copy = temp;
            return retVal;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext,
            RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            IDerivedTrimmedCurveGeometry remappedTrimmedGeom = null;
            IDerivedGeometry tempRemappedGeom;
            if (!((ICopyRemappable<IDerivedGeometry>)trimmedGeometry).TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out tempRemappedGeom))
            {
                return false;
            }
            remappedTrimmedGeom = tempRemappedGeom as IDerivedTrimmedCurveGeometry;
            if (remappedTrimmedGeom == null)
            {
                return false;
            }
            copy = new PointAlongTrimmedCurve(remappedTrimmedGeom, proportion);
            return true;
        }

        public IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            var point = this.GetPoint(context, forcePaperSpace);
            if (point is null)
            {
                return null;
            }

            return new PointGeometryCurve(point.Value);
        }

        /// <summary>
        /// A zero tangent from the evaluation counts as failure, and the out value is then zero as
        /// well.
        /// </summary>
        public bool TryGetTangent(IEvalContext context, bool forcePaperSpace, out Direction tangent)
        {
            tangent = Direction.Zero;
            var trim = trimmedGeometry.GetDerivedGeometry(context, forcePaperSpace);
            if (trim is null)
            {
                return false;
            }
            var curveEval = trim.EvalProportion(proportion);
            if (curveEval is null)
            {
                return false;
            }
            tangent = curveEval.Tangent;
            return !tangent.IsZero;
        }

        /// <summary>
        /// Removes the component of the tangent along the plane normal. For example, a tangent of
        /// (0,0,1) against a plane whose DirZ is (0,0,1) leaves zero, so the whole curve is
        /// projected instead, and the projected line's direction is used.
        /// </summary>
        public bool TryGetProjectedTangent(IEvalContext context, bool forcePaperSpace, IPlane plane, out Direction projectedTangent)
        {
            projectedTangent = Direction.Zero;
            if (plane is null)
            {
                return false;
            }
            Direction tangent = Direction.Zero;

            if (!TryGetTangent(context, forcePaperSpace, out tangent) || tangent.IsZero)
            {
                return false;
            }
            else
            {
                projectedTangent = tangent.RemoveComponent(plane.DirZ);
                if (projectedTangent.IsZero)
                {
                    // tangent was perpendicular to the plane, so actually project, and take the direction of the line

                    var tang = trimmedGeometry.GetDerivedGeometry(context, forcePaperSpace);
                    if (tang is null)
                    {
                        return false;
                    }
                    var projectedTang = DerivedGeometryHelper.ProjectTrimmedCurve(tang, plane, forcePaperSpace);
                    if (projectedTang is null)
                    {
                        return false;
                    }
                    // Only a projected curve that GetCurve<ILine> returns as a line supplies a
                    // direction; otherwise the method fails.
                    var line = projectedTang.GetCurve<ILine>();
                    if (line is null)
                    {
                        return false;
                    }
                    projectedTangent = line.Direction;
                    return !projectedTangent.IsZero;
                }
                return !projectedTangent.IsZero;
            }
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry temp;
            bool retVal = this.TryCreateRemappedCopy(remapDelegate, out temp);
            copy = temp;
            return retVal;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            IDerivedGeometry tempRemappedGeom;
            if (!((ICopyRemappable<IDerivedGeometry>)trimmedGeometry).TryCreateRemappedCopy(remapDelegate, out tempRemappedGeom))
            {
                return false;
            }

            IDerivedTrimmedCurveGeometry remappedTrimmedGeom = tempRemappedGeom as IDerivedTrimmedCurveGeometry;
            if (remappedTrimmedGeom == null)
            {
                return false;
            }

            copy = new PointAlongTrimmedCurve(remappedTrimmedGeom, proportion);
            return true;
        }

        readonly IDerivedTrimmedCurveGeometry trimmedGeometry;
        /// <summary>
        /// The position along the curve that every evaluation uses; copies carry it over unchanged.
        /// </summary>
        private double proportion;
    }
}
