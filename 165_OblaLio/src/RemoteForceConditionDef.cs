/*
 * Defines a remote force condition whose force vector, in newtons, and origin point are held in a
 * remote force solution item. The main constructor builds that item from the given vector and
 * origin, generates locations for the parent, and adds the item to the solution. Getters read
 * values back from the item. Public setters compare with the current value, take a backup, write,
 * and mark the definition modified. Undo data adds the origin so that a restore can write it back.
 * When KeepOriginUpdated is set, the stored origin is compared with a point obtained from the
 * origin reference evaluation to decide whether a location update is needed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using OblaLio.Serialization;
using OblaLio.Geometry;
using OblaLio.Collections;
using ApolloSolutionDefinitionManaged;

using UnitsNet;
namespace OblaLio
{
    [Serializable]
    public class RemoteForceConditionDef : RemoteConditionDef, //Any non-Set access to solution item should invalidate cached direction 
        IRemoteForceConditionDef,
        ISerializable
    {
        protected internal RemoteForceConditionDef(IDeserializationProxy proxy)
            : base(proxy)
        { }
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Records RemoteForceConditionDef_v1 as the serialized type; SetObjectData accepts
            // that same type on load.
            DeserializationProxy.SetType(info, typeof(RemoteForceConditionDef_v1));
        }

        internal void SetObjectData(RemoteForceConditionDef_v1 data)
        {
            return;
        }

        public RemoteForceConditionDef(IPartDef parent, ISpecialResultsSolution solutionEval,
              ICollection<IEvaluation> evals, IEvaluation originReference, Point3D origin, Vector vector, bool keepOriginUpdated)
            : base(parent, solutionEval, originReference, origin, keepOriginUpdated)
        {
            this.parentSolution = solutionEval.Moniker;
            this.originReferenceMoniker = originReference.Moniker;
            this.solution = solutionEval.SolutionWrapper;

            // Locations are generated for the remote force type before the item exists, then
            // handed to AddToSolution at the end of the constructor.
            ICollection<LocationBase> locations = GenerateLocations(parent, BoundaryConditionType.RemoteForce, solution.SolutionType, evals);

            IRemoteForceSolutionItem remoteForce = RemoteForceSolutionItem.Create();
            remoteForce.X = Force.FromNewtons(vector.X);
            remoteForce.Y = Force.FromNewtons(vector.Y);
            remoteForce.Z = Force.FromNewtons(vector.Z);
            remoteForce.Origin = new double[] { origin.X, origin.Y, origin.Z };
            this.keepOriginUpdated = keepOriginUpdated;
            // The item is assigned to SolutionItem before it is added to the solution, so the
            // definition already owns it when AddToSolution runs.
            this.SolutionItem = remoteForce;

            remoteForce.AddToSolution(solution, locations);
        }

        public RemoteForceConditionDef(IPartDef parent, INominalBoundaryConditionDef origBcDef,
              ISpecialResultsSolution solution, IApolloSolutionItem solutionItem)
            : base(parent, origBcDef, solution, solutionItem)
        {
        }

        protected RemoteForceConditionDef(RemoteForceConditionDef other)
            : base(other)
        {
        }
        /// <summary>
        /// Every accessor below goes through this cast, so a solution item of another type fails
        /// with InvalidOperationException rather than a null reference.
        /// </summary>
        private IRemoteForceSolutionItem GetRemoteForceWrapper()
        {
            IRemoteForceSolutionItem vectorWrapper = SolutionItem as IRemoteForceSolutionItem;
            if (vectorWrapper == null)
                throw new InvalidOperationException("The given solution item is not Remote Force type.");

            return vectorWrapper;
        }

        public override bool IsVectorBC
        {
            get
            {
                return true;
            }
        }
   
        /// <summary>
        /// Unit of these values - a Newton
        /// </summary>
        public override Vector VectorValue
        {
            get
            {
                if (SolutionItem == null)
                    return Vector.Zero;

                IRemoteForceSolutionItem remoteForce = GetRemoteForceWrapper();
                Vector vectorRet = new Vector(remoteForce.X.Newtons, remoteForce.Y.Newtons, remoteForce.Z.Newtons);

                // Only a nonzero direction is cached. A zero force keeps the last cached
                // direction, so reading (0, 0, 0) after (0, 0, 5) leaves the cached direction
                // along +Z.
                if (!vectorRet.Direction.IsZero)
                    vectorDirection = vectorRet.Direction;

                return vectorRet;
            }
            set
            {
                if (SolutionItem == null)
                    return;

                IRemoteForceSolutionItem remoteForce = GetRemoteForceWrapper();
                Vector old = new Vector(remoteForce.X.Newtons, remoteForce.Y.Newtons, remoteForce.Z.Newtons);

                // Equal values return early, so no backup is taken and the definition is not
                // marked modified.
                if (old.Equals(value))
                    return;

                Backup();
                SetVectorValue(remoteForce, value);
                SetModified();
            }
        }

        private void SetVectorValue(IRemoteForceSolutionItem remoteForce, Vector value)
        {
            remoteForce.X = Force.FromNewtons(value.X);
            remoteForce.Y = Force.FromNewtons(value.Y);
            remoteForce.Z = Force.FromNewtons(value.Z);

            if (!value.Direction.IsZero)
                vectorDirection = value.Direction;
        }

        public override Point3D Origin
        {
            get 
            {
                if (SolutionItem == null)
                    return Point3D.UnDefined;

                // The origin is a three-element array in X, Y, Z order, the same layout that the
                // constructor and SetOrigin write.
                var originArray = GetRemoteForceWrapper().Origin;

                return new Point3D(originArray[0], originArray[1], originArray[2]);
            }
        }

        public override void SetOrigin(Point3D origin, bool unsetKeepOriginUpdated)
        {
            if (SolutionItem == null)
                return;
            IRemoteForceSolutionItem remoteForce = GetRemoteForceWrapper();

            var originArray = remoteForce.Origin;
            Point3D old = new Point3D(originArray[0], originArray[1], originArray[2]);

            if (old.Equals(origin))
                return;

            Backup();
            // With unsetKeepOriginUpdated set, a manual origin change also turns off
            // KeepOriginUpdated. It is turned off after the backup and before the write.
            if (unsetKeepOriginUpdated)
                KeepOriginUpdated = false;
            SetOrigin(remoteForce, origin);
            SetModified();
        }

        protected override void SetOrigin(IApolloSolutionItem solutionItemWrapper, Point3D origin)
        {
            // This overload writes straight to the wrapper, with no equality check, backup or
            // modified flag; the public overload adds those around it.
            RemoteForceWrapper remoteForceWrapper = solutionItemWrapper as RemoteForceWrapper;
            remoteForceWrapper.Origin = new double[] {origin.X, origin.Y, origin.Z};
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new RemoteForceCondition(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new RemoteForceConditionDef(this);
        }

        public override IApolloSolutionItem CopySolutionItem()
        {
            IRemoteForceSolutionItem copySolution = CopySolutionItemInternal() as IRemoteForceSolutionItem;
            IRemoteForceSolutionItem remoteForce = GetRemoteForceWrapper();
            // The origin array and the three force components are copied onto the fresh item
            // returned by CopySolutionItemInternal.
            copySolution.Origin = remoteForce.Origin;
            copySolution.X = remoteForce.X;
            copySolution.Y = remoteForce.Y;
            copySolution.Z = remoteForce.Z;
            return copySolution;
        }

        public override bool NeedLocationUpdate
        {
            get
            {
                // An update is needed when the base says so. Otherwise it is needed only if
                // KeepOriginUpdated is set, a point can be read from the evaluation, and that
                // point differs from the stored origin. For example, a stored (0, 0, 0) against a
                // point of (1, 0, 0) gives true.
                if (base.NeedLocationUpdate)
                    return true;
                else if (!KeepOriginUpdated)
                    return false;

                Point3D vertex;
                if (!TryGetPointFromEval(out vertex))
                    return false;

                IRemoteForceSolutionItem remoteForce = GetRemoteForceWrapper();
                double[] actual = remoteForce.Origin;

                Point3D actualPoint = new Point3D(actual[0], actual[1], actual[2]);
                if (actualPoint.Equals(vertex))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Applies the same test as NeedLocationUpdate. When the point differs, it writes the point
        /// as the new origin, backing up first only if asked, and returns whether it changed. It
        /// never calls SetModified.
        /// </summary>
        private bool UpdateOrigin(bool backup = false)
        {
            if (!KeepOriginUpdated)
                return false;

            Point3D vertex;
            if (!TryGetPointFromEval(out vertex))
                return false;

            IRemoteForceSolutionItem remoteForce = GetRemoteForceWrapper();

            if (vertex == new Point3D(remoteForce.Origin[0], remoteForce.Origin[1], remoteForce.Origin[2]))
                return false;

            if (backup)
                Backup();

            SetOrigin(remoteForce, vertex);
            return true;
        }

        protected override IApolloUndoData CreateUndoData()
        {
            return new ApolloRemoteForceBcUndoData();
        }

        public override IApolloUndoData GetUndoData()
        {
            // Expects base.GetUndoData to return the subclass made by CreateUndoData; only the
            // origin is added here.
            ApolloRemoteForceBcUndoData newData = base.GetUndoData() as ApolloRemoteForceBcUndoData;
            newData.Origin = Origin;
            return newData;
        }

        protected override void RestoreApolloDataImpl(IApolloUndoData backedUpData)
        {
            // The base restore runs first. The vector and origin are then written directly to the
            // item, without a new backup or SetModified.
            base.RestoreApolloDataImpl(backedUpData);
            ApolloRemoteForceBcUndoData thisBackedUpData = (ApolloRemoteForceBcUndoData)backedUpData;
            IRemoteForceSolutionItem remoteForce = GetRemoteForceWrapper();
            // VectorValue in the undo data is nullable and must hold a value at this point.
            SetVectorValue(remoteForce, thisBackedUpData.VectorValue.Value);
            SetOrigin(remoteForce, thisBackedUpData.Origin);
        }

        protected class ApolloRemoteForceBcUndoData : NominalBoundaryConditionDef.ApolloBcUndoData
        {
            internal Point3D Origin;
        }
    }
}
