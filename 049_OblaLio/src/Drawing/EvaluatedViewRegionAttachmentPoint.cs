/*
 * Attaches a view-region item to a point: it holds one derived point geometry and, when evaluated
 * against a view region, turns that point into a placement matrix on the drawing sheet.
 * EvaluatedObject climbs from the region to its drawing view and sheet, evaluates the point in the
 * region's context, and combines a translation with the view's scale. The TryCreateRemappedCopy
 * overloads all funnel into two worker methods that remap the point geometry and wrap the result
 * in a new instance. Equality, dependency and validity queries go to the same geometry.
 */
using System;
using System.Collections.Generic;
using Xml= OblaLio.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Drawing.Properties;

namespace OblaLio.Drawing
{
    [Serializable]
    internal class EvaluatedViewRegionAttachmentPoint : EvaluatedViewRegionAttachmentTransformBase, IEvaluatedViewRegionAttachmentMatrix, Xml::IHasXmlUnknownData
    {
        /// <summary>
        /// Stores the geometry as given; every evaluation, dependency query and remap below reads
        /// this one field, so those members dereference it without a null check.
        /// </summary>
        public EvaluatedViewRegionAttachmentPoint(IDerivedPointGeometry pointGeometry)
        {
            this.pointGeometry = pointGeometry;
        }

        #region Construction
        /// <summary>
        /// Constructor for EvaluatedViewRegionAttachmentPoint.
        /// For use only by XML Serializer
        /// </summary>
        protected EvaluatedViewRegionAttachmentPoint()
        {
        }
        #endregion //Construction

        #region Evaluated matrix

        public IEvaluatedMatrix<IViewRegion> CopyAndSetForm(Matrix matrix, IViewRegion parent, double? selectionEps)
        {
            return null;
        }

        #endregion

        #region IEquatable<IEvaluatedObject<IViewRegion>> Members

        /// <summary>
        /// Equality is layered: the base comparison must pass, the other object must be of this
        /// type, and then the two point geometries are compared through their IDerivedGeometry
        /// equality.
        /// </summary>
        public override bool Equals(IEvaluatedObject<IViewRegion> other)
        {
            if (!base.Equals(other))
                return false;

            EvaluatedViewRegionAttachmentPoint evProject = other as EvaluatedViewRegionAttachmentPoint;
            if (evProject == null)
                return false;
            return ((IEquatable<IDerivedGeometry>)pointGeometry).Equals(evProject.pointGeometry);
        }
        #endregion

        public IDerivedPointGeometry PointGeometry { get { return pointGeometry; } }

        #region Copy Remappable

        #region IEvaluatedViewRegionAttachmentMatrix Members
        /// <summary>
        /// Worker for the context-based remap: copy is cleared first, so it is null on every
        /// failure path. Only when the point geometry remaps successfully is a new attachment built
        /// around the remapped geometry, cast to IDerivedPointGeometry.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IEvaluatedViewRegionAttachmentMatrix copy)
        {
            copy = null;
            IDerivedGeometry derivedGeometry = null;
            if (!pointGeometry.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out derivedGeometry))
                return false;

            copy = new EvaluatedViewRegionAttachmentPoint(derivedGeometry as IDerivedPointGeometry);

            return true;
        }
        #endregion
        #region IEvaluatedViewRegionAttachmentMatrix Members
        /// <summary>
        /// Moniker-based counterpart of the worker above, with the same rule that copy stays null
        /// when the remap fails.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IEvaluatedViewRegionAttachmentMatrix copy)
        {
            copy = null;

            IDerivedGeometry derivedGeometry = null;
            if (!pointGeometry.TryCreateRemappedCopy(remapDelegate, out derivedGeometry))
                return false;

            copy = new EvaluatedViewRegionAttachmentPoint(derivedGeometry as IDerivedPointGeometry);

            return true;
        }
        #endregion

        #region IEvaluatedMatrix<IViewRegion>
        /// <summary>
        /// This overload and the three below only widen the out type to each interface the class
        /// implements; each calls the matching worker and passes its result and copy through
        /// unchanged.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IEvaluatedMatrix<IViewRegion> copy)
        {
            IEvaluatedViewRegionAttachmentMatrix attachmentCopy;
            bool result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out attachmentCopy);
            copy = attachmentCopy;
            return result;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IEvaluatedMatrix<IViewRegion> copy)
        {
            IEvaluatedViewRegionAttachmentMatrix attachmentCopy;
            bool result = TryCreateRemappedCopy(remapDelegate, out attachmentCopy);
            copy = attachmentCopy;
            return result;
        }
        #endregion
        #region IEvaluatedObject<IViewRegion>

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IEvaluatedObject<IViewRegion> copy)
        {
            IEvaluatedViewRegionAttachmentMatrix attachmentCopy;
            bool result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out attachmentCopy);
            copy = attachmentCopy;
            return result;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IEvaluatedObject<IViewRegion> copy)
        {
            IEvaluatedViewRegionAttachmentMatrix attachmentCopy;
            bool result = TryCreateRemappedCopy(remapDelegate, out attachmentCopy);
            copy = attachmentCopy;
            return result;
        }
        #endregion
        #endregion

        #region IEvaluatedMatrix<IViewRegion> Members
        /// <summary>
        /// The explicit object-returning form delegates to the typed overload, so both paths
        /// produce the same Matrix.
        /// </summary>
        object IEvaluatedObject<IViewRegion>.EvaluatedObject(IViewRegion owner)
        {
            return this.EvaluatedObject(owner);
        }
        #region IEvaluatedObject<IViewRegion>

        /// <summary>
        /// Returns null when the region has no drawing view ancestor, the view has no sheet
        /// ancestor, or the point can't be evaluated. Otherwise the point's origin is mapped into
        /// sheet coordinates with the view's TransformToSheet, turned into a translation, and
        /// multiplied by a scale matrix built from the view's scale.
        /// </summary>
        public Matrix EvaluatedObject(IViewRegion parent)
        {
            //Get the drawing sheet and drawing view from the viewRegion.
            IDrawingView drawingView = parent.GetParentOrSelf<IDrawingView>();

            if (drawingView == null)
                return null;

            IDrawingSheet drawingSheet = drawingView.GetParentOrSelf<IDrawingSheet>();

            if (drawingSheet == null)
                return null;

            OblaLio.Geometry.IFrame frame = drawingSheet.Frame;

            IPointCurve pointCurve = pointGeometry.GetDerivedGeometry(parent.Context, false);

            if (pointCurve == null)
                return null;

            // Subtracting Point3D.Origin turns the sheet-space point into the offset vector that
            // the translation needs.
            return Matrix.CreateTranslation(drawingView.TransformToSheet * pointCurve.Origin - Point3D.Origin) * Matrix.CreateScale(drawingView.Scale);
        }

        #endregion
        #endregion
        #region IHasDeterminants Members
        public ICollection<IEvaluation> Determinants(IViewRegion owner)
        {
            return pointGeometry.Determinants(owner.Context);
        }

        /// <summary>
        /// The owner is not used; dependency is decided by the point geometry alone.
        /// </summary>
        public bool IsDependentOn(IViewRegion owner, IEvaluation possibleDeterminant)
        {
            return pointGeometry.IsDependentOn(possibleDeterminant);
        }
        #endregion
        #region ICheckIsValid Members

        public bool IsValid(IDocument doc)
        {
            return pointGeometry.IsValid(doc);
        }
        #endregion

        #region Fields
        private IDerivedPointGeometry pointGeometry;
        #endregion //Fields
    }
}
