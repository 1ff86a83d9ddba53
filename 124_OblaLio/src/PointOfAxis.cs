/*
 * Defines a point taken as the midpoint of a derived trimmed curve, accepted by TryCreate only
 * when that curve is also an axis with a suitable orientation to the sheet plane. The point holds
 * no parameter of its own, so reversed, frozen and form-setting copies all refer to the same curve
 * and give the same midpoint. Validity, dependence, determinants and remapping are forwarded to
 * the curve geometry, and each surviving curve after invalidation becomes a new point. Evaluation
 * always derives the curve in model space and ignores the caller's forcePaperSpace flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using OblaLio;

namespace OblaLio
{
    [Serializable]
    public class PointOfAxis : DerivedGeometryBase, IDerivedPointGeometry, IHasExtremes
    {
        /// <summary>
        /// Reversing does not move a midpoint, so a shallow clone is enough.
        /// </summary>
        public IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry)base.MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }

        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry)base.MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        /// <summary>
        /// Returns null for missing arguments, an invalid curve, a curve that is not an
        /// IDerivedAxisGeometry, or an axis that does not derive.
        /// </summary>
        public static PointOfAxis TryCreate(IEvalContext context, IDerivedTrimmedCurveGeometry trimCurveGeometry,
            IPlane sheetPlane, bool? optHorizontal)
        {
            if (context == null || trimCurveGeometry == null || sheetPlane == null)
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
            // An axis parallel to the sheet normal passes whatever optHorizontal is. Otherwise a
            // null optHorizontal fails, true requires the axis to be parallel to DirX, and false
            // requires it to be parallel to DirY. For example, an axis along DirX with
            // optHorizontal set to false returns null.
            if (!axis.Direction.IsParallelTo(sheetPlane.DirZ))
            {
                if (optHorizontal.HasValue)
                {
                    if (optHorizontal.Value)
                    {
                        if (!axis.Direction.IsParallelTo(sheetPlane.DirX))
                        {
                            return null;
                        }
                    }
                    else
                    {
                        if (!axis.Direction.IsParallelTo(sheetPlane.DirY))
                        {
                            return null;
                        }
                    }
                }
                else
                {
                    return null;
                }
            }

            return new PointOfAxis(trimCurveGeometry);
        }

        public PointOfAxis(IDerivedTrimmedCurveGeometry trimmedGeometry)
        {
            this.trimmedGeometry = trimmedGeometry;
        }

        public PointOfAxis(PointOfAxis other)
            : base(other)
        {
            this.trimmedGeometry = other.trimmedGeometry;
        }

        protected PointOfAxis()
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
        /// collection; otherwise it returns false with one new point per surviving curve.
        /// </summary>
        public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedPointGeometry> survivors)
        {
            ICollection<IDerivedTrimmedCurveGeometry> remappedGeometry;
            if (this.trimmedGeometry.IsValidOrGetSurvivors(doc, out remappedGeometry))
            {
                survivors = OblaLio.Collections.EmptyCollection<IDerivedPointGeometry>.Default;
                return true;
            }

            survivors = remappedGeometry.Select<IDerivedTrimmedCurveGeometry, PointOfAxis>(
                survivor => new PointOfAxis(survivor)).ToArray();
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
            PointOfAxis otherData = other as PointOfAxis;
            if (otherData == null)
            {
                return false;
            }

            // Points are equal exactly when their curve geometries are equal; there is no other
            // data to compare.
            return trimmedGeometry.Equals(otherData.trimmedGeometry);
        }

        /// <summary>
        /// The context and newPoint are ignored: the point is always the curve's midpoint, so the
        /// result is a new instance over the same curve.
        /// </summary>
        public IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
        {
            return new PointOfAxis(trimmedGeometry);
        }

        private Point3D? GetPoint(IEvalContext context)
        {
            // Always derives with forcePaperSpace false, so callers' paper-space requests are not
            // honoured; null when the curve does not derive.
            var point = trimmedGeometry.GetDerivedGeometry(context, false);
            if (point is null)
            {
                return null;
            }

            return point.MidPoint;
        }

        /// <summary>
        /// The direction arguments and forcePaperSpace are ignored; the extreme point is the
        /// midpoint, or the origin with false when it cannot be found.
        /// </summary>
        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            Point3D? point = this.GetPoint(context);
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

        /// <summary>
        /// The remapped geometry must still be an IDerivedTrimmedCurveGeometry, otherwise the
        /// method fails and copy stays null.
        /// </summary>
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

            copy = new PointOfAxis(remappedTrimmedGeom);
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry temp;
            bool retVal = this.TryCreateRemappedCopy(remapDelegate, out temp);
            copy = temp;
            return retVal;
        }

        /// <summary>
        /// Same as the context-based overload, with the moniker delegate driving the curve's
        /// remapping.
        /// </summary>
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

            copy = new PointOfAxis(remappedTrimmedGeom);
            return true;
        }

        /// <summary>
        /// Wraps the midpoint in a point curve, or returns null when the curve does not derive.
        /// </summary>
        public IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            var point = this.GetPoint(context);
            if (point is null)
            {
                return null;
            }

            return new PointGeometryCurve(point.Value);
        }

        readonly IDerivedTrimmedCurveGeometry trimmedGeometry;
    }
}
