/*
 * Places a drawing view aligned to a broken view's cut orientation. The base relationship supplies
 * the determinant view, and this class adds a moniker to the orientation, resolved against an
 * evaluation context on each use. The alignment direction comes from the orientation, using the
 * determinant view's transform to the sheet, and falls back to Direction.Zero whenever a step
 * fails. The orientation also counts as a determinant, must resolve for the relationship to be
 * valid, and must remap along with the view for a copy to be made.
 */
#pragma warning disable 1591
#pragma warning disable 419

using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using OblaLio.Geometry;

namespace OblaLio.Drawing
{
    [Serializable]
    public class BrokenViewPlacementRelationship : AlignedPlacementRelationship, IBrokenViewPlacementRelationship, IAlignedPlacementRelationship, IPlacementViewRelationship, IViewRelationship, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider, IHasDeterminantView, IDetachableRelationship<IDrawingView, IPlacementViewRelationship>, System.Runtime.Serialization.ISerializable
    {
        #region Serialization
        /// <summary>
        /// Deserialization entry point; SetObjectData later restores the orientation moniker from
        /// the v1 proxy data.
        /// </summary>
        protected internal BrokenViewPlacementRelationship(OblaLio.Serialization.IDeserializationProxy proxy) : base(proxy)
        {
        }
        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Only the moniker is added here; the base writes its own state first.
            info.AddValue("brokenViewCutOrientationMoniker", brokenViewCutOrientationMoniker);
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.BrokenViewPlacementRelationship_v1));
        }
        internal void SetObjectData(OblaLio.Serialization.BrokenViewPlacementRelationship_v1 data)
        {
            brokenViewCutOrientationMoniker = data.brokenViewCutOrientationMoniker;
        }
        #endregion

        public IMoniker<IBrokenViewCutOrientation> OrientationMoniker
        {
            get { return brokenViewCutOrientationMoniker; }
        }
        public IBrokenViewCutOrientation GetOrientation(IEvalContext context)
        {
            return brokenViewCutOrientationMoniker.Resolve(context);
        }

        /// <summary>
        /// Leaves the orientation moniker null until it is set, so GetOrientation would throw a
        /// NullReferenceException before then.
        /// </summary>
        protected BrokenViewPlacementRelationship()
        {
        }

        public BrokenViewPlacementRelationship(IMoniker<IDrawingView> determinantViewMoniker, IMoniker<IBrokenViewCutOrientation> brokenViewCutOrientationMoniker) : base(determinantViewMoniker)
        {
            this.brokenViewCutOrientationMoniker = brokenViewCutOrientationMoniker;
        }

        public BrokenViewPlacementRelationship(IDrawingView determinantView, IBrokenViewCutOrientation brokenViewCutOrientation) : base(determinantView)
        {
            // Keeps only the orientation's Moniker, not the object, so each later use resolves it
            // again against a context; a null orientation throws here.
            this.brokenViewCutOrientationMoniker = brokenViewCutOrientation.Moniker;
        }

        /// <summary>
        /// Returns false, with alignmentDirection left as Direction.Zero, when parent is null, the
        /// determinant view or orientation does not resolve in parent.Context, or the orientation
        /// cannot give a direction for the view's TransformToSheet.
        /// </summary>
        bool TryGetAlignedSectionedViewSheetLocationAndAlignmentDirection(IEvaluation parent, Point3D userPoint, out Point3D location, out Direction alignmentDirection)
        {
            location = Point3D.Origin;
            alignmentDirection = Direction.Zero;

            if (parent == null)
                return false;

            var determinantView = this.DeterminantView(parent.Context);
            if (determinantView == null)
                return false;

            var brokenViewOrientation = brokenViewCutOrientationMoniker.Resolve(parent.Context);
            if (brokenViewOrientation == null)
                return false;

            if (!brokenViewOrientation.TryGetAlignmentDirection(determinantView.TransformToSheet, out var direction))
                return false;

            alignmentDirection = direction.Direction;

            return true;
        }

        public override Direction AlignmentDirection(IEvaluation parent)
        {
            // Any failure in the lookup becomes Direction.Zero rather than an exception.
            if (!TryGetAlignedSectionedViewSheetLocationAndAlignmentDirection(parent, Point3D.Origin, out _, out Direction direction))
                return Direction.Zero;

            return direction;
        }

        public override bool DeterminedBy<TEvaluation>(TEvaluation reference)
        {
            if (base.DeterminedBy(reference))
                return true;

            // Beyond the base's checks, only a cut orientation that this relationship's moniker
            // resolves to counts as a determinant.
            if (reference == null || !(reference is IBrokenViewCutOrientation))
                return false;

            return brokenViewCutOrientationMoniker.ResolvesTo((IBrokenViewCutOrientation)reference);
        }

        /// <summary>
        /// Yields the base determinants first, then the orientation; an orientation that does not
        /// resolve is null and fails the type test, so nothing extra is yielded.
        /// </summary>
        public override IEnumerable<TEvaluation> Determinants<TEvaluation>(IEvaluation parent)
        {
            foreach (var x in base.Determinants<TEvaluation>(parent))
            {
                yield return x;
            }

            var orientation = brokenViewCutOrientationMoniker.Resolve(parent.Context);

            if (orientation is TEvaluation)
            {
                yield return (TEvaluation)(object)orientation;
            }
        }

        public override bool IsValid(IEvalContext context)
        {
            if (!base.IsValid(context))
                return false;

            // Invalid when the base check fails or the orientation moniker does not resolve in
            // this context.
            return brokenViewCutOrientationMoniker.Resolve(context) != null;
        }
        public override bool TryCreateRemappedCopy(IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy)
        {
            copy = null;
            // No copy is made for a parent that NominalHelper.IsAlive rejects or when there is no
            // remapper.
            if (!NominalHelper.IsAlive(parent) || remapper == null)
                return false;

            var thisDeterminantView = this.DeterminantView(parent.Context);
            var thisOrientation = brokenViewCutOrientationMoniker.Resolve(parent.Context);
            if (thisDeterminantView == null || thisOrientation == null)
                return false;

            // The copy needs both the determinant view and its cut orientation remapped.
            var determinant = remapper(thisDeterminantView) as IDrawingView;
            // The "as" casts turn a remapped object of the wrong type into null, which then
            // rejects the copy.
            var orientation = remapper(thisOrientation) as IBrokenViewCutOrientation;
            if (determinant == null || orientation == null)
                return false;

            // Uses the constructor that takes objects, so the copy stores the remapped
            // orientation's own moniker.
            copy = new BrokenViewPlacementRelationship(determinant, orientation);
            return true;
        }

        #region Fields

        /// <summary>
        /// The only state this class adds to its base, saved under the key
        /// "brokenViewCutOrientationMoniker".
        /// </summary>
        private IMoniker<IBrokenViewCutOrientation> brokenViewCutOrientationMoniker;
        #endregion
    }
}
