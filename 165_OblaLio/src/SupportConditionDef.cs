/*
 * Models a support (joint) boundary condition that fixes or frees each of three translations and
 * three rotations at a local frame, plus a proxy that copies it. The definition keeps its own
 * frame field alongside the solution item, which stores the frame as an origin array and a
 * quaternion; SetFrame writes both together. A support type is encoded per axis as 0 for fixed and
 * JointDataWrapper.Automatic for free, and is decoded by counting the non-fixed entries. Update
 * and UpdateSolutionItemLocations re-fit the frame from the first referenced evaluation whenever
 * the fitted frame for the current support type differs from the frame stored in the item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using UnitsNet;
using UnitsNet.Units;
using OblaLio.Serialization;
using ApolloSolutionDefinitionManaged;

namespace OblaLio
{
    [Serializable]
    public class SupportConditionDef : NominalBoundaryConditionDef, ISerializable, ISupportConditionDef
    {
        private IFrame frame;

        /// <summary>
        /// Builds a new solution item for a support type; the false result of
        /// TryGetSupportWrapperArgs is not checked here, so an unrecognised type yields an item
        /// with every axis fixed. The origin is copied from the frame and the orientation is stored
        /// as a quaternion.
        /// </summary>
        internal static ISupportSolutionItem CreateJointWrapper(SupportType supportType, IFrame frame)
        {
            Length[] translation;
            Angle[] rotation;
            TryGetSupportWrapperArgs(supportType, out translation, out rotation);
            double[] origin = new[] { frame.Origin.X, frame.Origin.Y, frame.Origin.Z };
            double[] quat = GetQuaternion(frame);
            return SupportSolutionItem.Create(origin, quat, translation, rotation);
        }

        private static double[] GetQuaternion(IFrame frame)
        {
            Matrix m = OblaLio.Geometry.Matrix.CreateTransformToFrame(frame);
            double[] y = NominalBoundaryCondition.MatrixToQuat(m, true);
            NominalBoundaryCondition.MatrixToQuat(m, false);
            return y;
        }

        /// <summary>
        /// Each case fills three translation and three rotation entries, each either fixed (zero)
        /// or free (Automatic); for example, Planar frees the first two translations and the third
        /// rotation. Other values get all axes fixed and return false so the SupportType setter can
        /// reject them.
        /// </summary>
        private static bool TryGetSupportWrapperArgs(SupportType joint, out Length[] translation, out Angle[] rotation)
        {
            switch (joint)
            {
                case SupportType.Ball:
                    translation = new[] { FixedTrans, FixedTrans, FixedTrans };
                    rotation = new[] { FreeRot, FreeRot ,FreeRot};
                    return true;
                case SupportType.Planar:
                    translation = new[] { FreeTrans, FreeTrans, FixedTrans };
                    rotation = new[] { FixedRot, FixedRot, FreeRot };
                    return true;
                case SupportType.Cylindrical:
                    translation = new[] { FixedTrans, FixedTrans, FreeTrans };
                    rotation = new[] { FixedRot, FixedRot, FreeRot };
                    return true;
                case SupportType.Hinged:
                    translation = new[] { FixedTrans, FixedTrans, FixedTrans };
                    rotation = new[] { FixedRot, FixedRot, FreeRot };
                    return true;
                default:
                    translation = new[] { FixedTrans, FixedTrans, FixedTrans };
                    rotation = new[] { FixedRot, FixedRot, FixedRot };
                    return false;
            }
        }

        /// <summary>
        /// Free axes carry the solver's Automatic value rather than zero, so fixed and free differ
        /// only by this value; FreeTrans and FreeRot wrap it in metres and radians.
        /// </summary>
        private static double Automatic => ApolloSolutionDefinitionManaged.JointDataWrapper.Automatic;

        private static Length FreeTrans => Length.FromMeters(Automatic);

        private static Length FixedTrans => Length.FromMeters(0.0);

        private static Angle FreeRot => Angle.FromRadians(Automatic);

        private static Angle FixedRot => Angle.FromRadians(0.0);

        public SupportConditionDef(IPartDef parent, ISpecialResultsSolution solutionEval, ICollection<IEvaluation> evals, IFrame frame, SupportType supportType) : base(parent)
        {
            parentSolution = solutionEval.Moniker;
            this.frame = frame;
            var item = CreateJointWrapper(supportType, frame);
            SolutionItem = item;
            solution = solutionEval.SolutionWrapper;
            var locations = GenerateLocations(parent, BoundaryConditionType.Joint, solution.SolutionType, evals);
            item.AddToSolution(solution, locations);
        }

        public SupportConditionDef(IPartDef parent) : base(parent)
        {
        }

        public SupportConditionDef(IPartDef parent, INominalBoundaryConditionDef origBcDef, 
                                   ISpecialResultsSolution solution, IApolloSolutionItem solutionItem) :
             base(parent, origBcDef, solution, solutionItem)
        {
            this.frame = (origBcDef as ISupportConditionDef).Frame;
        }

        public SupportConditionDef(SupportConditionDef other) : base(other)
        {
            this.frame = other.frame;
        }

        /// <summary>
        /// Counts entries that differ from the fixed value, which are the free ones, and maps the
        /// counts back to a type. Ball is 0 translations and 3 rotations, Planar 2 and 1,
        /// Cylindrical 1 and 1, Hinged 0 and 1, matching what TryGetSupportWrapperArgs writes. Any
        /// other mix, including all fixed, gives Unknown.
        /// </summary>
        SupportType GetSupportType(Length[] translation, Angle[] rotation)
        {
            int fixedTranslationCount = 0;
            foreach (Length t in translation)
            {
                if (!t.Equals(FixedTrans))
                    ++fixedTranslationCount;
            }
            int fixedRotationCount = 0;
            foreach (Angle r in rotation)
            {
                if (!r.Equals(FixedRot))
                    ++fixedRotationCount;
            }

            if (fixedTranslationCount == 0 && fixedRotationCount == 3)
                return SupportType.Ball;
            if (fixedTranslationCount == 2 && fixedRotationCount == 1)
                return SupportType.Planar;
            if (fixedTranslationCount == 1 && fixedRotationCount == 1)
                return SupportType.Cylindrical;
            if (fixedTranslationCount == 0 && fixedRotationCount == 1)
                return SupportType.Hinged;

            return SupportType.Unknown;
        }

        ISupportSolutionItem GetJointWrapper()
        {
            ISupportSolutionItem item = SolutionItem as ISupportSolutionItem;
            if (item == null)
                throw new InvalidOperationException("The given solution item is not JointWrapper.");
            return item;
        }

        #region Properties // -----------------------------------------

        public SupportType SupportType
        {
            get
            {
                // The type is not stored; it is recomputed from the item's current arrays on every
                // read.
                if (this.SolutionItem == null)
                    return SupportType.Unknown;

                var item = GetJointWrapper();
                return GetSupportType(item.Translation, item.Rotation);
            }
            set
            {
                if (this.SolutionItem == null)
                    return;

                var item = GetJointWrapper();
                // Unrecognised types return before Backup, so no undo step is taken for them.
                if (!TryGetSupportWrapperArgs(value, out var translation, out var rotation))
                    return;

                Backup();
                bool isChanged = false;

                // Each array is replaced only when the current and new arrays share at least one
                // value, and SetModified runs only if one was replaced, although Backup has
                // already run.
                if (item.Translation.Intersect(translation).Any())
                {
                    item.Translation = translation;
                    isChanged = true;
                }
                if (item.Rotation.Intersect(rotation).Any())
                {
                    item.Rotation = rotation;
                    isChanged = true;
                }

                if (isChanged)
                    SetModified();
            }
        }

        /// <summary> Gets or sets the origin of the support.
        /// </summary>
        public Point3D Origin
        {
            get
            {
                // Returns Point3D.UnDefined when there is no item; otherwise it reads the item's
                // three-element origin array.
                if (this.SolutionItem == null)
                    return Point3D.UnDefined;

                var item = GetJointWrapper();
                double[] orig = item.Origin;
                return new Point3D(orig[0], orig[1], orig[2]);
            }
            private set
            {
                if (this.SolutionItem == null)
                    return;

                var item = GetJointWrapper();
                double[] orig1 = item.Origin;
                Point3D vec1 = new Point3D(orig1[0], orig1[1], orig1[2]);
                if (vec1 == value)
                    return;

                // This private setter calls Backup but not SetModified.
                Backup();
                SetOrigin(item, value);
            }
        }

        private void SetOrigin(ISupportSolutionItem jointWrapper, double[] value)
        {
            SetOrigin(jointWrapper, new Point3D(value[0], value[1], value[2]));
        }

        /// <summary>
        /// Building a new Frame from the origin with Frame.DirX and Frame.DirY also resets the
        /// orientation to those axes, in both the field and the item.
        /// </summary>
        private void SetOrigin(ISupportSolutionItem jointWrapper, Point3D origin)
        {
            SetFrame(jointWrapper, new Frame(origin, Frame.DirX, Frame.DirY));
        }

        /// <summary>
        /// Rebuilds the frame actually stored in the solution item by combining its origin
        /// translation with its quaternion rotation and applying the result to the world frame. It
        /// returns null with no item and throws if the item is not a support item.
        /// </summary>
        private IFrame FrameInApollo
        {
            get
            {
                if (this.SolutionItem == null)
                    return null;

                var item = SolutionItem as ISupportSolutionItem;
                if (item == null)
                    throw new InvalidOperationException("The given solution item is not Joint type.");

                Matrix quatRotation = NominalBoundaryCondition.QuatToMatrix(item.Quat);
                var orig = item.Origin;
                Matrix translation = Matrix.CreateTranslation(orig[0], orig[1], orig[2]);
                Matrix matrix = translation * quatRotation;

                return OblaLio.Geometry.Frame.World.CreateTransformedCopy(matrix);
            }
        }

        /// <summary> Gets or sets the orientation of the support. It uses coordinate of local axis of the support.
        /// </summary>
        public IFrame Frame
        {
            get { return frame; }
            set
            {
                if (this.SolutionItem == null)
                    return;

                var item = GetJointWrapper();
                // The field must already be set, because CompareTo is called on it; an identical
                // frame skips Backup and SetModified.
                if (frame.CompareTo(value) == GeometryComparison.Identical)
                    return;

                Backup();
                SetFrame(item, value);
                SetModified();
            }
        }

        /// <summary>
        /// Field and item change together: the origin becomes a three-element array and the
        /// quaternion comes from the transform to the new frame, so the field and the stored frame
        /// stay consistent.
        /// </summary>
        private void SetFrame(ISupportSolutionItem jointWrapper, IFrame value)
        {
            frame = value;
            Point3D orig = frame.Origin;
            jointWrapper.Origin = new[] { orig.X, orig.Y, orig.Z };
            double[] quat = NominalBoundaryCondition.MatrixToQuat(OblaLio.Geometry.Matrix.CreateTransformToFrame(this.frame), true);
            jointWrapper.Quat = quat;
        }
        #endregion // End of Properties -----------------------------

        /// <summary>
        /// Besides the base checks, reports an update when a frame can be fitted for the current
        /// support type and differs from the frame in the item. It returns false when there is no
        /// item or no fit, the same test CanUpdateFrame applies.
        /// </summary>
        public override bool NeedLocationUpdate
        {
            get
            {
                if (base.NeedLocationUpdate)
                    return true;
                var frameInApollo = FrameInApollo;
                if (frameInApollo == null)
                    return false;
                if (!TryGetNewFrame(out var newFrame))
                    return false;
                if (frameInApollo.CompareTo(newFrame) == GeometryComparison.Identical)
                    return false;
                return true;
            }
        }

        public override void UpdateSolutionItemLocations(ICollection<IMoniker> newFaceIds = null)
        {
            if (SolutionItem == null || Solution == null)
                return;
            // The base location update runs first so refMonikers reflect the new faces before a
            // frame is fitted from them; the frame is then rewritten without Backup or
            // SetModified.
            base.UpdateSolutionItemLocations(newFaceIds);
            if (!refMonikers.Any())
                return;
            if (CanUpdateFrame(out var newFrame))
            {
                SetFrame(GetJointWrapper(), newFrame);
            }
        }

        /// <summary>
        /// Resolves only the first reference moniker in the document's context and asks
        /// SupportCondition to fit frames per support type using FitMeshPoint. It succeeds only if
        /// a frame exists for the current SupportType, and fails when there is no context, no
        /// reference or the evaluation is not alive.
        /// </summary>
        bool TryGetNewFrame(out IFrame newFrame)
        {
            newFrame = null;
            IEvalContext context = DocManager.Instance.GetContext(Document);
            if (context == null)
                return false;
            if (!refMonikers.Any())
                return false;
            IEvaluation eval = refMonikers.First().Resolve(context);
            if (!eval.IsAlive())
                return false;
            if (!SupportCondition.TryGetFrameFromEval(eval, SupportCondition.FitMeshPoint,
                out var supportTypes, out var frames))
                return false;
            if (!supportTypes.Contains(SupportType))
                return false;
            if (!frames.TryGetValue(SupportType, out newFrame))
                return false;
            return true;
        }

        bool CanUpdateFrame(out IFrame newFrame)
        {
            newFrame = null;
            var frameInApollo = FrameInApollo;
            // Checking if SupportCondition is working support type
            if (frameInApollo == null)
                return false;
            // Checking if updatable frame exist
            if (!TryGetNewFrame(out newFrame))
                return false;
            // Checking if the frame is updatble frame
            if (frameInApollo.CompareTo(newFrame) == GeometryComparison.Identical)
                return false;
            return true;
        }

        /// <summary>
        /// Returns false only when the base update fails. Otherwise, if the fitted frame differs,
        /// it backs up, writes the new frame and sets updateSolutionItem.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
                return false;

            if (Solution == null || this.IgnoreUpdate)
                return true;

            if (this.SolutionItem == null)
                return true;

            if (CanUpdateFrame(out var newFrame))
            {
                Backup();
                SetFrame(GetJointWrapper(), newFrame);
                this.updateSolutionItem = true;
            }
            return true;
        }

        #region Overrides of NominalBoundaryCondition

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SupportCondition(context, this);
        }

        public override IDefinition Clone()
        {
            return new SupportConditionDef(this);

        }
        /// <summary>
        /// Returns null, so no item is copied for supports through this path.
        /// </summary>
        protected override IApolloSolutionItem CopySolutionItemInternal()
        {
            return null;
        }

        #endregion // End of Overrides of NominalBoundaryCondition

        /// <summary>
        /// Undo data keeps the frame and the raw quaternion in addition to the base fields.
        /// </summary>
        protected class ApolloJointBcUndoData : ApolloBcUndoData
        {
            internal IFrame Frame;
            internal double[] Quat;
        }

        protected override IApolloUndoData CreateUndoData()
        {
            return new ApolloJointBcUndoData();
        }
        public override IApolloUndoData GetUndoData()
        {
            ApolloJointBcUndoData data = base.GetUndoData() as ApolloJointBcUndoData;
            data.Frame = Frame;
            data.Quat = this.GetJointWrapper().Quat;
            return data;
        }
        protected override void RestoreApolloDataImpl(IApolloUndoData backedUpData)
        {
            base.RestoreApolloDataImpl(backedUpData);
            ApolloJointBcUndoData data = (ApolloJointBcUndoData)backedUpData;
            var item = GetJointWrapper();
            // SetFrame recomputes the quaternion from the frame; the saved quaternion then
            // overwrites it so the restored item matches the backed-up one exactly.
            SetFrame(item, data.Frame);
            item.Quat = data.Quat;
        }

        #region Deserialization // -----------------------------------

        protected internal SupportConditionDef(IDeserializationProxy proxy) : base(proxy) { }

        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The frame is written under the key "frame" ahead of the base fields, and
            // SetObjectData reads it back from the versioned data class.
            info.AddValue("frame", frame);
            base.GetObjectData(info, context);

            DeserializationProxy.SetType(info, typeof(SupportConditionDef_v1));
        }
        internal void SetObjectData(SupportConditionDef_v1 data)
        {
            frame = data.frame;
        }

        #endregion // End of Deserialization 

    }

    [Serializable]
    public class CopySupportBcProxy : CopyBcProxyBase
    {
        /// <summary>
        /// Kept as an ExtensibleEnum and cast back to SupportType whenever it is read or used.
        /// </summary>
        private ExtensibleEnum<SupportType> supportType;
        private IFrame frame;

        /// <summary>Constructor for serialization.</summary>
        protected CopySupportBcProxy() { }

        public CopySupportBcProxy(INominalBoundaryCondition origBc) : base(origBc)
        {
            var supportCondition = origBc as ISupportCondition;
            // If the source is not a support condition, the type and frame keep their default
            // values.
            if (supportCondition != null)
            {
                this.supportType = (ExtensibleEnum<SupportType>)supportCondition.SupportType;
                this.frame = supportCondition.Frame;
            }
        }

        /// <summary>
        /// Pasting is allowed for any root part and target solution without checks.
        /// </summary>
        public override bool CanPaste(IPart rootPart, ISpecialResultsSolution targetSolution) => true;

        public override IApolloSolutionItem CreateNewSolutionItem()
        {
            // The item is rebuilt from the saved type and frame rather than copied, and it takes
            // the saved name.
            var newJointSi = SupportConditionDef.CreateJointWrapper((SupportType)supportType, frame);
            newJointSi.Name = this.name;
            return newJointSi;
        }

        public SupportType SupportType
        {
            get { return (SupportType)supportType; }
        }
    }
}
