/*
 * Defines a rotational velocity condition whose angular velocity, in radians per second, and
 * origin are held in a rotational velocity solution item that applies to all surfaces. The main
 * constructor builds that item from six numbers and adds it to the solution with a single
 * all-surfaces location. Getters read values back from the item. Public setters compare with the
 * current value, take a backup, write, and mark the definition modified. Changing the implementor
 * and updating locations do nothing. Undo data records both the vector and the origin, so a
 * restore writes them back without a new backup.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using OblaLio.Serialization;
using OblaLio.Geometry;
using OblaLio.Collections;
using ApolloSolutionDefinitionManaged;

namespace OblaLio
{
    [Serializable]
    public class RotationalVelocityConditionDef : NominalBoundaryConditionDef, //Any non-Set access to solution item should invalidate cached direction 
        IHasOrigin,
        IRotationalVelocityConditionDef,
        ISerializable
    {
        protected internal RotationalVelocityConditionDef(IDeserializationProxy proxy)
            : base(proxy)
        { }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            DeserializationProxy.SetType(info, typeof(RotationalVelocityConditionDef_v1));
        }

        internal void SetObjectData(RotationalVelocityConditionDef_v1 data)
        {
            return;
        }

        public RotationalVelocityConditionDef(IPartDef parent, ISpecialResultsSolution solutionEval,
            double ox, double oy, double oz, double rx, double ry, double rz)
            : base(parent)
        {
            // locationArray is passed to AddToSolution, while the matching pair added to locations
            // fills the definition's own list.
            ICollection<SurfaceLocationWrapper> locationArray = CollectionHelper.Create(
                new SurfaceLocationWrapper(SurfaceLocationWrapper.AllSurfaces, SurfaceLocationWrapper.AllSurfaces));

            //Without assigning eval locations are empty, which can lead to problems in Apollo. Assign pointers to all surfaces
            locations.Add(new Pair<uint, uint>(SurfaceLocationWrapper.AllSurfaces, SurfaceLocationWrapper.AllSurfaces));

            parentSolution = solutionEval.Moniker;

            IRotationalVelocitySolutionItem vector = RotationalVelocitySolutionItem.Create();
            // rx, ry and rz become the three angular components, and ox, oy and oz become the
            // origin.
            vector.AngularVelocity = new UnitsNet.RotationalSpeed[]
            {
                UnitsNet.RotationalSpeed.FromRadiansPerSecond(rx),
                UnitsNet.RotationalSpeed.FromRadiansPerSecond(ry),
                UnitsNet.RotationalSpeed.FromRadiansPerSecond(rz)
            };
            vector.Origin = new double[] { ox, oy, oz };
            // The item is assigned to SolutionItem before it is added to the solution.
            this.SolutionItem = vector;
            solution = solutionEval.SolutionWrapper;

            vector.AddToSolution(solution, locationArray);
        }

        public RotationalVelocityConditionDef(IPartDef parent, INominalBoundaryConditionDef origBcDef, 
              ISpecialResultsSolution solution, IApolloSolutionItem solutionItem)
          : base(parent, origBcDef, solution, solutionItem)
        {
        }

        public RotationalVelocityConditionDef(INominalBoundaryConditionDef oldDef, IApolloSolution solutionWrapper,
           IApolloSolutionItem solutionItem)
          : base(oldDef, solutionWrapper, solutionItem)
        {
        }

        protected RotationalVelocityConditionDef(RotationalVelocityConditionDef other)
          : base(other)
        {
        }

        /// <summary>
        /// The implementor is never changed, so this condition keeps its own type whatever bcType
        /// is passed.
        /// </summary>
        public override void ChangeImplementor(BoundaryConditionType bcType)
        {
            return;
        }

        /// <summary>
        /// Locations stay on all surfaces; any new face ids passed in are ignored.
        /// </summary>
        public override void UpdateSolutionItemLocations(ICollection<IMoniker> newFaceIds = null)
        {
            return;
        }

        private IRotationalVelocitySolutionItem GetRotationalVelocityWrapper()
        {
            IRotationalVelocitySolutionItem vectorWrapper = SolutionItem as IRotationalVelocitySolutionItem;
            // All accessors depend on this cast, so a mismatched item fails with
            // InvalidOperationException.
            if (vectorWrapper == null)
                throw new InvalidOperationException("The given solution item is not a vector value.");

            return vectorWrapper;
        }

        public override bool IsVectorBC
        {
            get
            {
                return true;
            }
        }

        public override Vector VectorValue
        {
            get
            {
                if (SolutionItem == null)
                    return Vector.Zero;

                IRotationalVelocitySolutionItem vector = GetRotationalVelocityWrapper();
                // AngularVelocity is read as a three-element array in X, Y, Z order, the layout
                // that SetVectorValue writes.
                Vector vectorRet = new Vector(vector.AngularVelocity[0].RadiansPerSecond, vector.AngularVelocity[1].RadiansPerSecond, vector.AngularVelocity[2].RadiansPerSecond);

                // Only a nonzero direction is cached, so a zero vector leaves the previous cached
                // direction in place.
                if (!vectorRet.Direction.IsZero)
                    vectorDirection = vectorRet.Direction;

                return vectorRet;
            }
            set
            {
                if (SolutionItem == null)
                    return;

                IRotationalVelocitySolutionItem vector = GetRotationalVelocityWrapper();
                Vector old = new Vector(vector.AngularVelocity[0].RadiansPerSecond, vector.AngularVelocity[1].RadiansPerSecond, vector.AngularVelocity[2].RadiansPerSecond);

                // Equal values return early, with no backup and no modified flag.
                if (old.Equals(value))
                    return;

                Backup();
                SetVectorValue(vector, value);
                SetModified();
            }
        }

        private void SetVectorValue(IRotationalVelocitySolutionItem rotationalVelocity, Vector value)
        {
            // A new three-element array replaces the old one rather than editing its elements.
            rotationalVelocity.AngularVelocity = new UnitsNet.RotationalSpeed[]
            {
                UnitsNet.RotationalSpeed.FromRadiansPerSecond(value.X),
                UnitsNet.RotationalSpeed.FromRadiansPerSecond(value.Y),
                UnitsNet.RotationalSpeed.FromRadiansPerSecond(value.Z)
            };

            if (!value.Direction.IsZero)
                vectorDirection = value.Direction;
        }

        public Point3D Origin
        {
            get
            {
                if (SolutionItem == null)
                    return Point3D.UnDefined;

                IRotationalVelocitySolutionItem origin = GetRotationalVelocityWrapper();

               return new Point3D(origin.Origin[0], origin.Origin[1], origin.Origin[2]);
            }
            // The private setter routes through the public SetOrigin, so it also compares, backs
            // up and marks the definition modified.
            private set
            {
                SetOrigin(value);
            }
        }

        public void SetOrigin(Point3D value)
        {
            if (SolutionItem == null)
                return;

            IRotationalVelocitySolutionItem vector = GetRotationalVelocityWrapper();
            Point3D old = new Point3D(vector.Origin[0], vector.Origin[1], vector.Origin[2]);

            // For example, setting (1, 2, 3) when the origin is already (1, 2, 3) does nothing,
            // not even a backup.
            if (old.Equals(value))
                return;

            Backup();
            SetOrigin(vector, value);
            SetModified();
        }

        /// <summary>
        /// This overload writes without a check, backup or modified flag. It is used by
        /// SetOrigin(Point3D) and by restore.
        /// </summary>
        private void SetOrigin(IRotationalVelocitySolutionItem rotationalVelocity, Point3D origin)
        {
            rotationalVelocity.Origin = new double[] { origin.X, origin.Y, origin.Z };
        }

        protected override IApolloSolutionItem CopySolutionItemInternal()
        {
            return null;
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new RotationalVelocityCondition(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new RotationalVelocityConditionDef(this);
        }

        protected override IApolloUndoData CreateUndoData()
        {
            return new ApolloRotationalVelocityBcUndoData();
        }

        public override IApolloUndoData GetUndoData()
        {
            // Unlike the remote force definition, both the vector and the origin are written into
            // the undo data here.
            ApolloRotationalVelocityBcUndoData newData = base.GetUndoData() as ApolloRotationalVelocityBcUndoData;
            newData.VectorValue = VectorValue;
            newData.Origin = Origin;
            return newData;
        }

        protected override void RestoreApolloDataImpl(IApolloUndoData backedUpData)
        {
            // The base restore runs first; the vector and origin are then written directly,
            // without a new backup or SetModified.
            base.RestoreApolloDataImpl(backedUpData);
            ApolloRotationalVelocityBcUndoData thisBackedUpData = (ApolloRotationalVelocityBcUndoData)backedUpData;
            IRotationalVelocitySolutionItem rotationalVelocity = GetRotationalVelocityWrapper();
            // VectorValue is nullable in the undo data. Data built by GetUndoData above always
            // sets it, so Value succeeds for that data.
            SetVectorValue(rotationalVelocity, thisBackedUpData.VectorValue.Value);
            SetOrigin(rotationalVelocity, thisBackedUpData.Origin);
        }

        protected class ApolloRotationalVelocityBcUndoData : ApolloBcUndoData
        {
            internal Point3D Origin;
        }
    }
}
