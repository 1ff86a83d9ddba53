/*
 * Persistent reference to one extension-line handle, stored as the owning presentation's moniker
 * plus a start/end flag. Resolving first resolves the presentation moniker and then wraps its
 * DimensionGraphics in a new DimensionExtensionCurveHandle for the stored end. Equality, hashing,
 * resolvability and inter-document relationship details all come from the inner moniker, with the
 * flag added where it matters.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    [Serializable]
    public class DimensionExtensionCurveHandleMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        private IMoniker<IDimensionPresentation> dimensionPresentationMoniker;
        private bool isStart;

        public DimensionExtensionCurveHandleMoniker(IMoniker<IDimensionPresentation> dimensionPresentationMoniker, bool isStart)
        {
            this.dimensionPresentationMoniker = dimensionPresentationMoniker;
            this.isStart = isStart;
        }

        /// <summary>
        /// Leaves both fields at their defaults, a null inner moniker and false.
        /// </summary>
        protected DimensionExtensionCurveHandleMoniker()
        {
        }

        public override bool Equals(object obj)
        {
            DimensionExtensionCurveHandleMoniker<TEvaluation> monikerr = obj as DimensionExtensionCurveHandleMoniker<TEvaluation>;
            if (monikerr == null)
                return false;

            // Both the inner moniker and the end must match, which mirrors
            // DimensionExtensionCurveHandle.Equals.
            return this.dimensionPresentationMoniker.Equals(monikerr.dimensionPresentationMoniker) && this.isStart == monikerr.isStart;
        }

        public override int GetHashCode()
        {
            return this.dimensionPresentationMoniker.GetHashCode() ^ this.isStart.GetHashCode();  
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            IDimensionPresentation dimensionPresentation = this.dimensionPresentationMoniker.Resolve(context);
            // If the presentation no longer resolves, there is no handle to return.
            if (dimensionPresentation == null)
                return null;

            return new DimensionExtensionCurveHandle(dimensionPresentation.DimensionGraphics, this.isStart);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Each surviving presentation becomes one handle for the same end, so two survivors
            // give two handles.
            return CollectionHelper.ConvertAll<IDimensionPresentation, IEvaluation>(this.dimensionPresentationMoniker.ResolveSurvivors(context), 
                dimensionPresentation => new DimensionExtensionCurveHandle(dimensionPresentation.DimensionGraphics, this.isStart));
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            IDimensionExtensionCurveHandle dimensionExtensionCurveHandle = eval as IDimensionExtensionCurveHandle;
            if (dimensionExtensionCurveHandle == null)
                return false;

            // The presentation monikers are compared with Equals, and the handle must be at the
            // same end (start or finish).
            return this.dimensionPresentationMoniker.Equals(dimensionExtensionCurveHandle.Parent.Parent.Moniker) && dimensionExtensionCurveHandle.IsStartExtension == this.isStart;
        }

        /// <summary>
        /// Resolvability is decided entirely by the presentation moniker, because the flag always
        /// maps to a handle once the presentation exists.
        /// </summary>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return this.dimensionPresentationMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            // The null check lets a moniker built by the protected constructor report no
            // relationship instead of dereferencing null.
            get { return this.dimensionPresentationMoniker != null && this.dimensionPresentationMoniker.HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return this.dimensionPresentationMoniker.InterDocRelationship; }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Only the type argument changes; the inner moniker and flag carry over, so the result
            // resolves to the same handle.
            return new DimensionExtensionCurveHandleMoniker<TOtherEvaluation>(this.dimensionPresentationMoniker, this.isStart);
        }
    }
}
