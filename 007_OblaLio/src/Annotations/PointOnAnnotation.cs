#pragma warning disable 1591
#if DOCUMENT_INTERNAL
#pragma warning disable 1573
#endif

#region Using directives

using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio;

#endregion

namespace OblaLio.Annotations
{
    #region Point Connector

    /// <summary>
    /// Defines a user-named location on a (possibly dimensional) Annotation that can be evaluated to a <see cref="Point3D" />.
    /// </summary>
    [Serializable]
    public sealed class PointOnAnnotation : DerivedGeometryBase, IDerivedPointOnAnnotation, IHasNormal
    {
        private IAnnotationConnectPointTag connectTag;
        private IMoniker<IAnnotation> determinantMoniker;

        #region IDerivedGeometry Copy Members

        /// <summary>
        /// See ICopyReversible&lt;IDerivedObject&gt;.GetReversedCopy().
        /// </summary>
        public new IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry)MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }

        /// <summary>
        /// See ICopyFreezeable&lt;IDerivedObject&gt;.GetFrozenCopy().
        /// </summary>
        public new IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry)MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }

        #endregion

        /// <summary>
        /// Constructs a PointOnAnnotation from an evaluatable Annotation and Annotation Connect Point Tag.
        /// </summary>
        /// <param name="annotation">An evaluatable Annotation.</param>
        /// <param name="connectTag">An Annotation Connect Point Tag.</param>
        public PointOnAnnotation(IAnnotation annotation, IAnnotationConnectPointTag connectTag)
        {
            Argument.IsNotNull(nameof(annotation), annotation);
            Argument.IsNotNull(nameof(connectTag), connectTag);
            determinantMoniker = annotation.Moniker;
            this.connectTag = connectTag;
        }

        /// <summary>
        /// Constructs a PointOnAnnotation from an Annotation moniker and Annotation Connect Point Tag.
        /// </summary>
        /// <param name="annotationMoniker">A moniker of an Annotation.</param>
        /// <param name="connectTag">An Annotation Connect Point Tag.</param>
        /// <remarks>
        /// This method is intended for internal use only.
        /// </remarks>
        internal PointOnAnnotation(IMoniker<IAnnotation> annotationMoniker, IAnnotationConnectPointTag connectTag)
        {
            Argument.IsNotNull(nameof(annotationMoniker), annotationMoniker);
            Argument.IsNotNull(nameof(connectTag), connectTag);
            determinantMoniker = annotationMoniker;
            this.connectTag = connectTag;
        }

        /// <summary>
        /// Private constructor used for serialization.
        /// </summary>
        private PointOnAnnotation()
        {
        }


        /// <summary>
        /// Gets the Annotation Connect Point Tag of the Point On Annotation
        /// </summary>
        public IAnnotationConnectPointTag ConnectTag
        {
            get { return connectTag; }
        }

        /// <summary>
        /// Gets the moniker of the annotation that the DerivePointOnAnnotation depends on
        /// </summary>
        public IMoniker<IAnnotation> AnnotationMoniker
        {
            get { return determinantMoniker; }
        }

        /// <summary>
        /// Attempts to get the point on the Annotation outside of the extents
        /// </summary>
        /// <param name="context">An evaluation context.</param>
        /// <param name="point">The resulting point.</param>
        /// <returns>True if the point can be successfully evaluated, else false.</returns>
        public bool TryEvaluateOuterPoint(IEvalContext context, out Point3D point)
        {
            IAnnotation determinant = Determinant(context);
            if (determinant == null)
            {
                point = Point3D.Origin;
                return false;
            }
            return determinant.TryEvaluateOuterPoint(connectTag, out point);
        }

        /// <summary>
        /// Attempts to get the point on the Annotation inside the extents
        /// </summary>
        /// <param name="context">An evaluation context.</param>
        /// <param name="point">The resulting point.</param>
        /// <returns>True if the point can be successfully evaluated, else false.</returns>
        public bool TryEvaluateInnerPoint(IEvalContext context, out Point3D point)
        {
            IAnnotation determinant = Determinant(context);
            if (determinant == null)
            {
                point = Point3D.Origin;
                return false;
            }
            return determinant.TryEvaluateInnerPoint(connectTag, out point);
        }

        /// <summary>
        /// Gets the normal of the plane of Annotation
        /// </summary>
        /// <param name="context">An evaluation context.</param>
        /// <param name="direction">The resulting normal direction.</param>
        /// <returns>True if the normal can be successfully evaluated, else false.</returns>
        public bool TryEvaluateNormal(IEvalContext context, out Direction direction)
        {
            IAnnotation determinant = Determinant(context);
            if (determinant == null)
            {
                direction = Direction.Zero;
                return false;
            }
            return determinant.TryEvaluateNormal(connectTag, out direction);
        }

        private IAnnotation Determinant(IEvalContext context)
        {
            if (determinantMoniker == null)
                return null;
            return determinantMoniker.Resolve(context);
        }

        private bool TryGetPoint(IEvalContext context, out Point3D point)
        {
            IAnnotation determinant = Determinant(context);
            if (determinant != null && determinant.TryEvaluateInnerPoint(connectTag, out point))
                return true;
            point = Point3D.Origin;
            return false;
        }

        private PointGeometryCurve GetPointGeometryCurve(IEvalContext context)
        {
            if (TryGetPoint(context, out Point3D point))
                return new PointGeometryCurve(point);
            return null;
        }

        public IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetPointGeometryCurve(context);
        }

        /// <summary>
        /// Create an IDerivedPointGeometry that closely matches the input geometry.
        /// </summary>
        /// <param name="context">An evaluation context.</param>
        /// <param name="newPoint">The new point</param>
        /// <returns>The current point.</returns>
        public IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
        {
            return this;
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(Determinant(context));
        }

        public bool IsValid(IDocument doc)
        {
            if (determinantMoniker == null)
                return false;
            return determinantMoniker.IsResolvable(doc, null);
        }

        public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedPointGeometry> survivors)
        {
            if (determinantMoniker == null)
                return TryGetHelper.FailedCollection(out survivors);
            if (determinantMoniker.IsDirectlyResolvable(doc, null))
            {
                survivors = EmptyCollection<IDerivedPointGeometry>.Default;
                return true;
            }
            else
            {
                survivors = doc.GetSurvivors(determinantMoniker).Select(survivor => new PointOnAnnotation(survivor.ConvertToTypedMoniker<IAnnotation>(), connectTag)).ToArray();
                return false;
            }
        }

        public bool IsDependentOn(IEvaluation eval)
        {
            if (determinantMoniker == null)
                return false;
            IAnnotation annotationEval = eval as IAnnotation;
            if (annotationEval == null)
                return false;
            return determinantMoniker.ResolvesTo(annotationEval);
        }

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        // Geometries are equal if these data are equal or if
        // they resolve to the same thing
        protected override bool EqualData(IDerivedGeometry other)
        {
            PointOnAnnotation pointConnector = other as PointOnAnnotation;
            if (pointConnector == null)
                return false;
            if (!connectTag.Equals(pointConnector.connectTag))
                return false;
            if (determinantMoniker == null)
                return (pointConnector.determinantMoniker == null);
            return determinantMoniker.Equals(pointConnector.determinantMoniker);
        }

        public bool TryGetNormal(IEvalContext context, out Direction normal)
        {
            IAnnotation determinant = Determinant(context);
            if (determinant == null)
            {
                normal = Direction.Zero;
                return false;
            }
            return determinant.TryEvaluateNormal(connectTag, out normal);
        }

        #region ICopyable Members

        /// <summary>
        /// See ICopyRemappable&lt;IDerivedObject&gt;.TryCreateRemappedCopy().
        /// </summary>
        public new bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            bool retVal = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDerivedGeometry derivedGeometry);
            copy = derivedGeometry;
            return retVal;
        }

        /// <summary>
        /// See ICopyRemappable&lt;IDerivedObject&gt;.TryCreateRemappedCopy().
        /// </summary>
        public new bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            bool retVal = TryCreateRemappedCopy(remapDelegate, out IDerivedGeometry derivedGeometry);
            copy = derivedGeometry;
            return retVal;
        }

        /// <summary>
        /// See ICopyRemappable&lt;IDerivedGeometry&gt;.TryCreateRemappedCopy().
        /// </summary>
        public new bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            if (remapDelegate.Invoke(determinantMoniker) is IMoniker<IAnnotation> newMoniker)
            {
                copy = new PointOnAnnotation(newMoniker, connectTag);
                return true;
            }
            return false;
        }

        // Creates a copy based on the given remap delegate.
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            if (determinantMoniker == null)
                return false;
            IAnnotation startDeterminant = determinantMoniker.Resolve(myOldContext);
            if (startDeterminant == null)
                return false;
            if (!(remapDelegate(startDeterminant) is IAnnotation endDeterminant))
                return false;
            copy = new PointOnAnnotation(endDeterminant.GetTargetMoniker(myNewContext), connectTag);
            return true;
        }
        #endregion ICopyable Members

        #region IHasExtremes Members

        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            return TryGetPoint(context, out extremePoint);
        }

        #endregion
    }

    #endregion
}
