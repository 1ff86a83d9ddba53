/*
 * Wraps a solid body as a derived bounded spatial that depends on nothing in the model. Every
 * evaluation query reports no determinants and no dependency, and every remap, freeze or reverse
 * request hands back the same instance. GetDerivedBoundedSpatial returns the wrapped body with an
 * identity transform, and Dispose releases it.
 */
using System;
using System.Collections.Generic;
using OblaLio.Display;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    [Serializable]
    public class BoundedSpatialOfCustomObjectRendering : DerivedBoundedSpatialBase, IDisposable
    {
        private readonly ISolidBody body;

        /// <summary>
        /// Leaves body null, so Dispose does nothing and GetDerivedBoundedSpatial returns null.
        /// </summary>
        public BoundedSpatialOfCustomObjectRendering()
        {
        }

        public BoundedSpatialOfCustomObjectRendering(ISolidBody body)
        {
            this.body = body;
        }

        /// <summary>
        /// Copies base state from other but takes newBody as the body, so the copy only shares the
        /// original's body if the caller passes that same body.
        /// </summary>
        protected BoundedSpatialOfCustomObjectRendering(BoundedSpatialOfCustomObjectRendering other, ISolidBody newBody)
            : base(other)
        {
            body = newBody;
        }

        public void Dispose()
        {
            if (body != null)
                body.Dispose();
        }

        protected override bool EqualData(IDerivedSpatial other)
        {
            BoundedSpatialOfCustomObjectRendering otherS = other as BoundedSpatialOfCustomObjectRendering;
            // Two wrappers are equal when their bodies are equal by object.Equals, which also
            // makes two null bodies equal; any other derived type is unequal.
            return (otherS != null && object.Equals(body, otherS.body));
        }

        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            // Returned as is and reported as success, since Determinants is empty and there is no
            // evaluation here to remap.
            copy = this;
            return true;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            copy = this;
            return true;
        }

        public override IDerivedObject GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // Nothing here follows the model, so the object is already frozen.
            return this;
        }

        public override IDerivedObject GetReversedCopy()
        {
            // A bounded spatial has no direction, so its reversed copy is itself.
            return this;
        }

        public override bool IsValid(IDocument doc)
        {
            return true;
        }

        public override global::System.Collections.Generic.ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return Collections.EmptyCollection<IEvaluation>.Default;
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            return false;
        }

        public override OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan GetDerivedBoundedSpatial(IEvalContext context, bool forcePaperSpace, out OblaLio.Geometry.Matrix transform)
        {
            // The body comes back with an identity transform whatever forcePaperSpace says.
            transform = OblaLio.Geometry.Matrix.Identity;
            return body;
        }

        public override IUpdateState GetUpdateState(IEvalContext context)
        {
            // The update state is built from an empty id, in line with the empty Determinants.
            return new UpdateState(ObjectId.Empty);
        }
    }
}
