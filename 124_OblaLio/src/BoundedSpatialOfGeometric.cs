using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    #region class BoundedSpatialOfGeometric
    /// <summary>
    /// BoundedSpatialOfGeometric.
    /// </summary>
    [Serializable]
    public class BoundedSpatialOfGeometric : DerivedBoundedSpatialBase
    {
        /// <summary>
        /// Identifies the bounded geometric this shape follows; null only after the parameterless
        /// constructor.
        /// </summary>
        private readonly IMoniker<IBoundedGeometric> moniker;
        /// <summary>
        /// BoundedSpatialOfGeometric.
        /// </summary>
        public BoundedSpatialOfGeometric()
        {
        }
        public BoundedSpatialOfGeometric(IBoundedGeometric boundedGeometric)
        {
            moniker = boundedGeometric.Moniker;
        }
        protected BoundedSpatialOfGeometric(BoundedSpatialOfGeometric other, IMoniker<IBoundedGeometric> newMoniker)
            : base(other)
        {
            moniker = newMoniker;
        }
        /// <summary>
        /// Two instances hold the same data when their monikers are equal.
        /// </summary>
        protected override bool EqualData(IDerivedSpatial other)
        {
            BoundedSpatialOfGeometric o = other as BoundedSpatialOfGeometric;
            return (o != null) && Object.Equals(moniker, o.moniker);
        }

        #region IDerivedObject Members
        /// <summary>
        /// TryCreateRemappedCopy.
        /// </summary>
        /// <param name="myOldContext"></param>
        /// <param name="myNewContext"></param>
        /// <param name="remapDelegate"></param>
        /// <param name="copy"></param>
        /// <returns></returns>
        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            copy = null;
            if (moniker == null)
                return false;
            IBoundedGeometric boundedGeometric = moniker.Resolve(myOldContext);
            if (boundedGeometric == null)
                return false;
            IBoundedGeometric remappedBoundedGeometric = remapDelegate(boundedGeometric) as IBoundedGeometric;
            if (remappedBoundedGeometric == null)
                return false;
            // The new moniker is taken against the new context so the copy resolves there.
            copy = new BoundedSpatialOfGeometric(this, remappedBoundedGeometric.GetTargetMoniker(myNewContext));
            return true;
        }
        /// <summary>
        /// TryCreateRemappedCopy.
        /// </summary>
        /// <param name="remapDelegate"></param>
        /// <param name="copy"></param>
        /// <returns></returns>
        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            copy = null;
            // Fails when the remapped moniker is not of the bounded geometric type.
            IMoniker<IBoundedGeometric> remappedMoniker = remapDelegate(moniker) as IMoniker<IBoundedGeometric>;
            if (remappedMoniker == null)
                return false;
            copy = new BoundedSpatialOfGeometric(this, remappedMoniker);
            return true;
        }
        /// <summary>
        /// A copy that no longer follows the model: this object when the geometric it follows is
        /// not one to freeze; null when it is, as no frozen form of it is kept.
        /// </summary>
        public override IDerivedObject GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return freezePredicate(moniker.Resolve(context)) ? null : this;
        }

        /// <summary>
        /// A bounded spatial has no direction, so its reversed copy is itself.
        /// </summary>
        public override IDerivedObject GetReversedCopy()
        {
            return this;
        }

        /// <summary>
        /// IsValid.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public override bool IsValid(IDocument doc)
        {
            return moniker.IsResolvable(doc, null);
        }
        /// <summary>
        /// Determinants.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(moniker.Resolve(context));
        }
        /// <summary>
        /// IsDependentOn.
        /// </summary>
        /// <param name="eval"></param>
        /// <returns></returns>
        public override bool IsDependentOn(IEvaluation eval)
        {
            return moniker.ResolvesTo(eval);
        }
        #endregion

        #region IDerivedBoundedSpatial Members
        /// <summary>
        /// GetDerivedBoundedSpatial.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="forcePaperSpace"></param>
        /// <param name="transform"></param>
        /// <returns></returns>
        public override IBoundedSpatialWithExtremePointsAndSpan GetDerivedBoundedSpatial(IEvalContext context, bool forcePaperSpace, out Matrix transform)
        {
            transform = Matrix.Identity;
            IBoundedGeometric boundedGeometric = moniker.Resolve(context);
            if (boundedGeometric == null)
                return null;
            // The shape is given in master space; the returned transform places it in the
            // occurrence.
            transform = TransformOcc.GetTransformFromMaster(boundedGeometric);
            IBoundedSpatialWithExtremePointsAndSpan boundedSpatial;
            if (!boundedGeometric.TryGetBoundedGeometry(out boundedSpatial))
                return null;
            return boundedSpatial;
        }
        /// <summary>
        /// GetUpdateState.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override IUpdateState GetUpdateState(IEvalContext context)
        {
            IBoundedGeometric boundedGeometric = moniker.Resolve(context);
            return boundedGeometric == null ? null : boundedGeometric.UpdateState;
        }
        #endregion
    }
    #endregion
}
