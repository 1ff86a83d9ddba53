/*
 * Defines two remote boundary conditions, a rotating wall and a swirl inlet, plus the swirl
 * inlet's evaluation class and the proxy used to copy a swirl inlet. Each definition keeps a
 * solution item that holds three angular speeds in radians per second; the swirl inlet's item also
 * holds a through-flow speed in meters per second. The creating constructors build face locations
 * from the given evaluations, create the item, store it as SolutionItem and then add it to the
 * solution. Property setters follow Backup, write, SetModified, so the undo data holds the values
 * from before the edit. Undo restore writes the stored values back through private helpers that
 * skip Backup. Serialization records a versioned surrogate type through
 * DeserializationProxy.SetType.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;
using UnitsNet;

namespace OblaLio
{
    [Serializable]
    public class RotatingWallConditionDef : RemoteConditionDef, ISerializable, IRotatingWallConditionDef
    {

        /// <summary>
        /// A new rotating wall on the given faces, turning at x, y and z radians per second about
        /// the axes through origin (none: the locations are not tied to a remote point).
        /// </summary>
        public RotatingWallConditionDef(IPartDef parent, ISpecialResultsSolution solutionEval, System.Collections.Generic.ICollection<IEvaluation> evals,
            double x, double y, double z, IEvaluation originReference, Point3D? origin, bool keepOriginUpdated)
            : base(parent, solutionEval, originReference, origin ?? Point3D.UnDefined, keepOriginUpdated)
        {
            // The origin goes in still nullable, while the base constructor receives
            // Point3D.UnDefined in place of a missing origin.
            var locations = GenerateLocations(parent, BoundaryConditionType.RotatingWall, solution.SolutionType, evals, origin);

            // The three angular speeds are handed to Create directly, whereas the swirl inlet
            // constructor sets its components one by one after Create.
            IRotatingWallSolutionItem rotatingWall = RotatingWallSolutionItem.Create(
                RotationalSpeed.FromRadiansPerSecond(x), RotationalSpeed.FromRadiansPerSecond(y), RotationalSpeed.FromRadiansPerSecond(z));
            // SolutionItem is stored before AddToSolution, so the item is already reachable
            // through this definition when it joins the solution.
            this.SolutionItem = rotatingWall;
            rotatingWall.AddToSolution(solution, locations);
        }

        public RotatingWallConditionDef(IPartDef parent, INominalBoundaryConditionDef origBcDef,
            ISpecialResultsSolution solution, IApolloSolutionItem solutionItem)
            : base(parent, origBcDef, solution, solutionItem)
        { 
        }

        /// <summary>
        ///     Constructs a new remote condition definition based on the given
        ///     <paramref name="oldDef"/>.
        /// </summary>
        /// <param name="oldDef">Old remote condition definition.</param>
        public RotatingWallConditionDef(INominalBoundaryConditionDef oldDef, IApolloSolution solutionWrapper,
            IApolloSolutionItem solutionItem)
            : base(oldDef, solutionWrapper, solutionItem)
        {
        }

        public RotatingWallConditionDef(RotatingWallConditionDef other)
            : base(other)
        {
        }

        /// <summary>
        /// Throws when SolutionItem is null or of another item type, so callers that can see a null
        /// item check for it first and return a default.
        /// </summary>
        private IRotatingWallSolutionItem GetRotatingWallWrapper()
        {
            var rotatingWallWrapper = SolutionItem as IRotatingWallSolutionItem;
            if (rotatingWallWrapper == null)
                throw new InvalidOperationException("The given solution item is not RotatingWallWrapper.");
            else
                return rotatingWallWrapper;
        }

        #region Conversion of bc type
        /// <summary>
        /// Tells the base class that this condition's value is the three-component VectorValue
        /// rather than a single number.
        /// </summary>
        public override bool IsVectorBC => true;

        /// <summary>
        /// The getter returns Vector.Zero when there is no item; otherwise it also caches the
        /// direction, so after reading (0, 0, 2) vectorDirection is (0, 0, 1), and a later (0, 0,
        /// 0) leaves that cached direction in place.
        /// </summary>
        public override Vector VectorValue
        {
            get
            {
                if (SolutionItem == null)
                    return Vector.Zero;

                var rotatingWallWrapper = GetRotatingWallWrapper();

                var result = new Vector(
                    rotatingWallWrapper.X.RadiansPerSecond,
                    rotatingWallWrapper.Y.RadiansPerSecond,
                    rotatingWallWrapper.Z.RadiansPerSecond);

                if (!result.Direction.IsZero)
                    vectorDirection = result.Direction;

                return result;
            }
            set
            {
                if (SolutionItem == null)
                    return;

                var currentRotatingWallWrapper = GetRotatingWallWrapper();
                var currentVelocityVector = new Vector(
                    currentRotatingWallWrapper.X.RadiansPerSecond,
                    currentRotatingWallWrapper.Y.RadiansPerSecond,
                    currentRotatingWallWrapper.Z.RadiansPerSecond);

                // Assigning the current vector again returns early, so it creates no undo entry
                // and does not mark the definition modified.
                if (currentVelocityVector.Equals(value))
                    return;

                // The backup must come before the write so the undo data captures the old speeds;
                // swapping the order would make undo restore the new values.
                Backup();
                SetVectorValue(currentRotatingWallWrapper, value);
                SetModified();
            }
        }

        /// <summary>
        /// Shared by the setter and undo restore; it does no backup and sets no modified flag, so
        /// restoring does not record a new undo step.
        /// </summary>
        private void SetVectorValue(IRotatingWallSolutionItem rotatingWallWrapper, Vector value)
        {
            rotatingWallWrapper.X = RotationalSpeed.FromRadiansPerSecond(value.X);
            rotatingWallWrapper.Y = RotationalSpeed.FromRadiansPerSecond(value.Y);
            rotatingWallWrapper.Z = RotationalSpeed.FromRadiansPerSecond(value.Z);

            if (!value.Direction.IsZero)
                vectorDirection = value.Direction;
        }
        #endregion

        /// <summary>
        /// Returns null when the base copy is not a rotating wall item; otherwise copies the three
        /// speeds from the current item onto it, which throws if the current item is missing or of
        /// another type.
        /// </summary>
        public override IApolloSolutionItem CopySolutionItem()
        {
            var newWrapper = CopySolutionItemInternal() as IRotatingWallSolutionItem;
            if (newWrapper == null)
                return null;

            var currentRotatingWallWrapper = GetRotatingWallWrapper();
            newWrapper.X = currentRotatingWallWrapper.X;
            newWrapper.Y = currentRotatingWallWrapper.Y;
            newWrapper.Z = currentRotatingWallWrapper.Z;

            return newWrapper;
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new RotatingWallCondition(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new RotatingWallConditionDef(this);
        }

        /// <summary>
        /// GetUndoData casts the base result to this type with as, so returning any other type
        /// leaves it null and the Origin assignment throws.
        /// </summary>
        protected override IApolloUndoData CreateUndoData()
        {
            return new ApolloRotatingWallBcUndoData();
        }

        public override IApolloUndoData GetUndoData()
        {
            var undoData = base.GetUndoData() as ApolloRotatingWallBcUndoData;
            // Origin is added here; the vector is restored from the base undo data's VectorValue.
            undoData.Origin = Origin;

            return undoData;
        }

        /// <summary>
        /// The base state is restored first, then the speeds and the origin; VectorValue.Value
        /// throws if the backup holds no vector.
        /// </summary>
        protected override void RestoreApolloDataImpl(IApolloUndoData backedUpData)
        {
            base.RestoreApolloDataImpl(backedUpData);

            var rotatingWallBcBackupInfo = (ApolloRotatingWallBcUndoData)backedUpData;
            var rotatingWallWrapper = GetRotatingWallWrapper();
            SetVectorValue(rotatingWallWrapper, rotatingWallBcBackupInfo.VectorValue.Value);

            SetOrigin(rotatingWallWrapper, rotatingWallBcBackupInfo.Origin);
        }

        /// <summary>
        ///     Constructs rotating wall boundary condition definition in serialization (unpack) mode.
        /// </summary>
        /// <param name="proxy">Surrogate object containing serialized data.</param>
        protected internal RotatingWallConditionDef(IDeserializationProxy proxy)
          : base(proxy)
        {
        }

        /// <summary>
        /// After the base writes its data, the serialized type is set to the versioned surrogate,
        /// so deserialization goes through that surrogate.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            DeserializationProxy.SetType(info, typeof(RotatingWallConditionDef_v1));
        }

        /// <summary>
        /// Sets no fields, since this class keeps no state beyond what the base serializes.
        /// </summary>
        internal void SetObjectData(RotatingWallConditionDef_v1 data)
        {
            
        }

        /// <summary>
        /// Extends the base undo data with the origin that GetUndoData records.
        /// </summary>
        protected class ApolloRotatingWallBcUndoData : ApolloBcUndoData
        {
            internal Point3D Origin;
        }
    }

    /// <summary>
    /// Same layout as the rotating wall, with an added Velocity in meters per second that takes
    /// part in copying and undo.
    /// </summary>
    [Serializable]
    public class SwirlInletConditionDef : RemoteConditionDef, ISerializable, ISwirlInletConditionDef
    {
        protected internal SwirlInletConditionDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            DeserializationProxy.SetType(info,typeof(SwirlInletConditionDef_v1));
        }
        internal void SetObjectData(SwirlInletConditionDef_v1 data)
        {
        }

        /// <summary>
        /// A new swirl inlet on the given faces: x, y and z radians per second of swirl about the
        /// axes through origin, and velocity meters per second through the inlet.
        /// </summary>
        public SwirlInletConditionDef(IPartDef parent, ISpecialResultsSolution solutionEval, System.Collections.Generic.ICollection<IEvaluation> evals,
            double x, double y, double z, double velocity, IEvaluation originReference, Point3D? origin, bool keepOriginUpdated)
            : base(parent, solutionEval, originReference, origin ?? Point3D.UnDefined, keepOriginUpdated)
        {
            // The origin is passed still nullable, as in the rotating wall constructor.
            var locations = GenerateLocations(parent, BoundaryConditionType.SwirlInlet, solution.SolutionType, evals, origin);

            // Create takes no arguments here, so each component and the velocity is set before the
            // item is stored and added.
            ISwirlInletSolutionItem swirlInlet = SwirlInletSolutionItem.Create();
            swirlInlet.X = RotationalSpeed.FromRadiansPerSecond(x);
            swirlInlet.Y = RotationalSpeed.FromRadiansPerSecond(y);
            swirlInlet.Z = RotationalSpeed.FromRadiansPerSecond(z);
            swirlInlet.Velocity = Speed.FromMetersPerSecond(velocity);
            this.SolutionItem = swirlInlet;
            swirlInlet.AddToSolution(solution, locations);
        }

        public SwirlInletConditionDef(IPartDef parent, INominalBoundaryConditionDef origBcDef,
            ISpecialResultsSolution solution, IApolloSolutionItem solutionItem)
            : base(parent, origBcDef, solution, solutionItem)
        {
        }

        public SwirlInletConditionDef(SwirlInletConditionDef other)
            : base(other)
        {
        }

        private ISwirlInletSolutionItem GetSwirlInletWrapper()
        {
            var swirlInletWrapper = SolutionItem as ISwirlInletSolutionItem;
            if (swirlInletWrapper == null)
                throw new InvalidOperationException("The given solution item is not SwirlInletWrapper.");
            else
                return swirlInletWrapper;
        }

        #region Conversion of bc type
        /// <summary>
        /// Marks the swirl as a vector condition; Velocity is kept apart from VectorValue.
        /// </summary>
        public override bool IsVectorBC => true;

        /// <summary>
        /// Reads and writes only the three angular speeds; a nonzero vector also updates the cached
        /// vectorDirection.
        /// </summary>
        public override Vector VectorValue
        {
            get
            {
                if (SolutionItem == null)
                    return Vector.Zero;

                var swirlInletWrapper = GetSwirlInletWrapper();

                var result = new Vector(
                    swirlInletWrapper.X.RadiansPerSecond,
                    swirlInletWrapper.Y.RadiansPerSecond,
                    swirlInletWrapper.Z.RadiansPerSecond);

                if (!result.Direction.IsZero)
                    vectorDirection = result.Direction;

                return result;
            }
            set
            {
                if (SolutionItem == null)
                    return;

                var currentSwirlInletWrapper = GetSwirlInletWrapper();
                var currentVelocityVector = new Vector(
                    currentSwirlInletWrapper.X.RadiansPerSecond,
                    currentSwirlInletWrapper.Y.RadiansPerSecond,
                    currentSwirlInletWrapper.Z.RadiansPerSecond);

                // An unchanged vector returns before Backup, so it adds no undo step.
                if (currentVelocityVector.Equals(value))
                    return;

                Backup();
                SetVectorValue(currentSwirlInletWrapper, value);
                SetModified();
            }
        }

        private void SetVectorValue(ISwirlInletSolutionItem swirlInletWrapper, Vector value)
        {
            swirlInletWrapper.X = RotationalSpeed.FromRadiansPerSecond(value.X);
            swirlInletWrapper.Y = RotationalSpeed.FromRadiansPerSecond(value.Y);
            swirlInletWrapper.Z = RotationalSpeed.FromRadiansPerSecond(value.Z);

            if (!value.Direction.IsZero)
                vectorDirection = value.Direction;
        }
        #endregion
        /// <summary>
        /// Reads 0 when there is no item; the setter uses the same backup, write, modify sequence
        /// as VectorValue.
        /// </summary>
        public double Velocity
        {
            get
            {
                if (SolutionItem == null)
                    return 0;

                return GetSwirlInletWrapper().Velocity.MetersPerSecond;
            }
            set
            {
                if (SolutionItem == null)
                    return;

                var currentSwirlInletWrapper = GetSwirlInletWrapper();

                // Exact double comparison: only a bit-identical speed counts as unchanged, so 1.0
                // against 1.0000001 still records an undo step.
                if (currentSwirlInletWrapper.Velocity.MetersPerSecond == value)
                    return;

                Backup();
                SetVelocity(currentSwirlInletWrapper, value);
                SetModified();
            }
        }

        private void SetVelocity(ISwirlInletSolutionItem swirlInletWrapper, double value)
        {
            swirlInletWrapper.Velocity = Speed.FromMetersPerSecond(value);
        }

        /// <summary>
        /// Also copies Velocity, so the new item keeps both the swirl speeds and the through-flow
        /// speed.
        /// </summary>
        public override IApolloSolutionItem CopySolutionItem()
        {
            var newWrapper = CopySolutionItemInternal() as ISwirlInletSolutionItem;
            if (newWrapper == null)
                return null;

            var currentSwirlInletWrapper = GetSwirlInletWrapper();
            newWrapper.Velocity = currentSwirlInletWrapper.Velocity;
            newWrapper.X = currentSwirlInletWrapper.X;
            newWrapper.Y = currentSwirlInletWrapper.Y;
            newWrapper.Z = currentSwirlInletWrapper.Z;

            return newWrapper;
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SwirlInletCondition(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new SwirlInletConditionDef(this);
        }

        protected override IApolloUndoData CreateUndoData()
        {
            return new ApolloSwirlInletBcUndoData();
        }

        public override IApolloUndoData GetUndoData()
        {
            // Relies on CreateUndoData returning the swirl type; any other type would make
            // undoData null here.
            var undoData = base.GetUndoData() as ApolloSwirlInletBcUndoData;
            undoData.Velocity = Velocity;
            undoData.Origin = Origin;

            return undoData;
        }

        /// <summary>
        /// Restores in the order base state, vector, velocity, origin, all through helpers that
        /// make no new backup.
        /// </summary>
        protected override void RestoreApolloDataImpl(IApolloUndoData backedUpData)
        {
            base.RestoreApolloDataImpl(backedUpData);

            var xonstantVelocityBcbackupInfo = (ApolloSwirlInletBcUndoData)backedUpData;
            var rotatingWallWrapper = GetSwirlInletWrapper();
            SetVectorValue(rotatingWallWrapper, xonstantVelocityBcbackupInfo.VectorValue.Value);
            SetVelocity(rotatingWallWrapper, xonstantVelocityBcbackupInfo.Velocity);

            SetOrigin(rotatingWallWrapper, xonstantVelocityBcbackupInfo.Origin);
        }

        /// <summary>
        /// Adds the velocity and origin read by RestoreApolloDataImpl.
        /// </summary>
        protected class ApolloSwirlInletBcUndoData : ApolloBcUndoData
        {
            internal double Velocity;
            internal Point3D Origin;
        }
    }

    /// <summary>
    /// Evaluation-side view of a swirl inlet; Velocity reads and writes go straight to the
    /// definition.
    /// </summary>
    public class SwirlInletCondition : RemoteCondition, ISwirlInletCondition
    {
        protected internal SwirlInletCondition(IEvalContext context, ISwirlInletConditionDef def)
            : base(context, def)
        {
        }
        public new ISwirlInletConditionDef Definition => (ISwirlInletConditionDef)base.Definition;
        public double Velocity
        {
            get { return Definition.Velocity; }
            set { Definition.Velocity = value; }
        }
        /// <summary>
        /// Turns this swirl into a condition of another type, refreshing the definition's locations
        /// first so the new condition uses current faces.
        /// </summary>
        public override INominalBoundaryCondition ModifyType(BoundaryConditionType bcType)
        {
            Definition.UpdateSolutionItemLocations();

            // Dividing by 2π turns radians per second into revolutions per second: (0, 0, 2π)
            // gives (0, 0, 1) and a magnitude of 1.
            var dir = VectorValue / (Math.PI * 2);
            var v = dir.Magnitude;
            // Vector types receive the three components, and other types receive the single
            // magnitude; FirstOrDefault yields null if Create returns nothing.
            if (IsVectorBCType(bcType))
                return NominalBoundaryCondition
                    .Create(Parent, ParentSolution, Evals, bcType, dir.X, dir.Y, dir.Z).FirstOrDefault();

            return NominalBoundaryCondition
                .Create(Parent, ParentSolution, Evals, bcType, v).FirstOrDefault();
        }
        public override ICopyBcProxy GetCopyBcProxy()
        {
            return new CopySwirlInletBcProxy(this);
        }
    }

    /// <summary>
    /// Takes a snapshot of a swirl inlet so a new solution item can be built from it later, and
    /// exposes the origin it stored.
    /// </summary>
    [Serializable]
    public class CopySwirlInletBcProxy : CopyBcProxy, IHasOrigin
    {
        /// <summary>
        /// A constructor for deserialization.
        /// </summary>
        protected CopySwirlInletBcProxy() : base()
        {
        }

        /// <summary>
        /// origBc must be an ISwirlInletCondition; the as cast otherwise gives null and reading
        /// Velocity throws.
        /// </summary>
        public CopySwirlInletBcProxy(INominalBoundaryCondition origBc) : base(origBc)
        {
            var swirlInletBc = origBc as ISwirlInletCondition;
            velocity = swirlInletBc.Velocity;
            origin = swirlInletBc.Origin;
        }

        private double velocity;
        private Point3D origin;
        public Point3D Origin => origin;

        /// <summary>
        /// Builds a new item from the snapshot: the name and vector come from the base proxy, and
        /// the velocity is the one stored here.
        /// </summary>
        public override IApolloSolutionItem CreateNewSolutionItem()
        {
            var newSwirlInletWrapper = SwirlInletSolutionItem.Create();

            newSwirlInletWrapper.Name = name;
            // bcVector.Value throws if the base proxy captured no vector.
            newSwirlInletWrapper.X = RotationalSpeed.FromRadiansPerSecond(bcVector.Value.X);
            newSwirlInletWrapper.Y = RotationalSpeed.FromRadiansPerSecond(bcVector.Value.Y);
            newSwirlInletWrapper.Z = RotationalSpeed.FromRadiansPerSecond(bcVector.Value.Z);
            newSwirlInletWrapper.Velocity = Speed.FromMetersPerSecond(velocity);
            return newSwirlInletWrapper;
        }
    }
}
