/*
 * Provides the evaluation-side wrapper for a remote force condition, plus a serializable copy
 * proxy that records its force vector and origin. ModifyType converts the condition to another
 * type. It first refreshes the definition's locations, then creates a new condition from either
 * the three vector components or the vector magnitude, depending on the target type. The proxy
 * rebuilds a remote force solution item from the stored name, origin and force components in
 * newtons.
 */
using System;
using System.Linq;
using OblaLio.Geometry;
using UnitsNet;

namespace OblaLio
{
    public class RemoteForceCondition : RemoteCondition, IRemoteForceCondition
    {
        protected internal RemoteForceCondition(IEvalContext context, IRemoteForceConditionDef def)
          : base(context, def)
        {
        }
        
        /// <summary>
        /// Gets the definition.
        /// </summary>
        /// <value>The definition - returns the cast value of the definition.</value>
        public new IRemoteForceConditionDef Definition
        {
            get { return (IRemoteForceConditionDef)base.Definition; }
        }

        public override INominalBoundaryCondition ModifyType(BoundaryConditionType bcType)
        {
            // Locations on the definition are refreshed before the value is read and before the
            // replacement condition is created.
            Definition.UpdateSolutionItemLocations();
            Vector vectorValue = VectorValue;
            double magnitude = vectorValue.Magnitude;
            if (NominalBoundaryCondition.IsVectorBCType(bcType))
                return NominalBoundaryCondition.Create(Parent, ParentSolution, Evals, bcType, vectorValue.X, vectorValue.Y, vectorValue.Z)
                        .FirstOrDefault();

            // Scalar target types keep only the length, so a force of (3, 4, 0) becomes a
            // magnitude of 5 and its direction is dropped.
            return NominalBoundaryCondition.Create(Parent, ParentSolution, Evals, bcType, magnitude).FirstOrDefault();
        }

        public override ICopyBcProxy GetCopyBcProxy()
        {
            return new CopyRemoteForceBcProxy(this);
        }
    }
    
    [Serializable]
    public class CopyRemoteForceBcProxy : CopyBcProxy, IHasOrigin
    {
        private Point3D origin;
        public Point3D Origin
        { 
            get { return origin; }
        }

        // protected constructor for deserialization purposes
        protected CopyRemoteForceBcProxy()
        { }

        /// <summary>
        /// Initializes proxy from a boundary condition, which can be copied
        /// </summary>
        /// <param name="origBc"></param>
        public CopyRemoteForceBcProxy(INominalBoundaryCondition origBc)
          : base(origBc)
        {
            // safeguard
            IRemoteForceCondition origRemForce = origBc as IRemoteForceCondition;
            if (origRemForce != null)
            {
                // The vector captured by the base constructor is replaced with the remote force's
                // own VectorValue, and the origin is stored. If the source is not a remote force,
                // the vector stays as the base left it and the origin keeps its default.
                this.bcVector = origRemForce.VectorValue;
                this.origin = origRemForce.Origin;
            }
        }

        public override IApolloSolutionItem CreateNewSolutionItem()
        {
            IRemoteForceSolutionItem newBc = RemoteForceSolutionItem.Create();
            newBc.Name = this.name;
            newBc.Origin = new double[] { Origin.X, Origin.Y, Origin.Z };
            newBc.X = Force.FromNewtons(this.bcVector.Value.X);
            newBc.Y = Force.FromNewtons(this.bcVector.Value.Y);
            newBc.Z = Force.FromNewtons(this.bcVector.Value.Z);

            return newBc;
        }
    }
}
