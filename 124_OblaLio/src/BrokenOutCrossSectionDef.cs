using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace OblaLio
{
    /// <summary>A cross section definition of type region.</summary>
    [Serializable]
    public class BrokenOutCrossSectionDef : CrossSectionDef, IBrokenOutCrossSectionDef, ISerializable
    {
        private IPlane lastEvaluatedPlane;
        private string name;
        private IDerivedPointGeometry boundaryAttachmentPoint;
        private CompositeCurve boundaryCurve;
        private Point3D? lastEvaluatedPoint;
        private IMoniker<ITransformInstance> orientationMoniker;
        private double depth;
        private Matrix lastEvaluatedArrowOrientation;

        /// <summary>Creates a new Region with the specified parent.</summary>
        /// <param name="parent"></param>
        /// <param name="boundaryAttachmentPoint">sketched attach point of this broken out region to parent cross section</param>
        /// <param name="boundaryCurve">The boundary curve that defines the region extents.</param>
        /// <param name="orientationMoniker">Moniker of instance whose matrix defines broken out cross section orientation. Null means the orientation does not change no matter what orientation the parent orientation instance goes to</param>
        /// <param name="depth">Depth of region from transform position of Section def</param>
        public BrokenOutCrossSectionDef(IDefinition parent, CompositeCurve boundaryCurve, IDerivedPointGeometry boundaryAttachmentPoint, IMoniker<ITransformInstance> orientationMoniker, double depth)
            : base(parent)
        {
            this.boundaryCurve = boundaryCurve;
            this.boundaryAttachmentPoint = boundaryAttachmentPoint;

            this.orientationMoniker = orientationMoniker;
            this.depth = depth;
        }

        /// <summary>
        /// Create a backup definition
        /// </summary>
        /// <param name="other"></param>
        protected BrokenOutCrossSectionDef(BrokenOutCrossSectionDef other)
            : base(other)
        {
            orientationMoniker = other.orientationMoniker;
            boundaryAttachmentPoint = other.boundaryAttachmentPoint;
            boundaryCurve = other.boundaryCurve;
            // The last evaluated values are copied too, so a backup restores them along with the
            // defining data.
            lastEvaluatedPoint = other.lastEvaluatedPoint;
            lastEvaluatedPlane = other.lastEvaluatedPlane;
            name = other.name;
            lastEvaluatedArrowOrientation = other.lastEvaluatedArrowOrientation;
            depth = other.depth;
        }

        /// <summary>
        /// Gets the evaluation for the specified context.  If the context is null
        /// the evaluation for the default view context is returned.
        /// </summary> 
        /// <param name="context">The context.</param>
        /// <returns>
        /// The evaluation. May return null if there is no valid evaluation.
        /// </returns>
        public new IBrokenOutCrossSection GetEvaluation(IEvalContext context)
        {
            // The cast assumes every evaluation of this definition is an IBrokenOutCrossSection,
            // which CreateEvaluation guarantees; a null result passes through the cast.
            return (IBrokenOutCrossSection)base.GetEvaluation(context);
        }

        #region IBasePlanarCrossSectionDef Members

        IBasePlanarCrossSection IBasePlanarCrossSectionDef.GetEvaluation(IEvalContext context)
        {
            return (IBasePlanarCrossSection)base.GetEvaluation(context);
        }

        #endregion


        #region Definition Members

        /// <summary>
        /// Defines how to create an Evaluation from this definition.
        /// </summary>
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new BrokenOutCrossSection(context, this);
        }

        /// <summary>
        /// Creates a copy of this definition.  This does a shallow clone.
        /// </summary>
        public override IDefinition Clone()
        {
            // The copy constructor copies references, so the clone shares the curve, attachment
            // point, moniker, plane and matrix with this instance.
            return new BrokenOutCrossSectionDef(this);
        }

        protected override bool DeleteWhenUnused
        {
            get
            {
                // A definition that still has a part definition as parent is never deleted as
                // unused, whatever the base class decides.
                return GetParent<IPartDef>() == null && base.DeleteWhenUnused;
            }
        }

        /// <summary>
        /// Updates the cross section and, if it has evaluations, all of its current evaluations.
        /// Assumes it's already backed up as appropriate.
        /// </summary>
        /// <returns>true if the object was updated, false if it did not update</returns>
        ///<group>Updating</group>
        ///<category>Behavior</category>
        public override bool Update()
        {
            // Only have something to do if the base update says it can go on
            if (base.Update())
            {


                return true;
            }
            return false;
        }

        public virtual bool? MasterOverrideVisibility
        {
            get
            {
                // Null means no override; the setter discards values, so this always reads null.
                return null;
            }
            set
            {
                // Do nothing - broken out cross sections are always visible.
            }
        }

        #endregion

        #region IBrokenOutCrossSectionDef Members

        /// <summary>
        /// the last evaluated arrow view orientation
        /// </summary>
        public Geometry.Matrix LastEvaluatedArrowViewOrientation
        {
            get
            {
                return lastEvaluatedArrowOrientation;
            }

            set
            {
                // Just assign when null
                if (lastEvaluatedArrowOrientation == null)
                {
                    // The first assignment is never recorded for undo, and it may store null; once
                    // a value is held, null is ignored, so it can no longer be cleared through
                    // this setter.
                    lastEvaluatedArrowOrientation = value;
                }
                else 
                {
                    //doesn't have to update
                    if (value == null)
                        return;

                    // don't bother to take action when assigning the same object
                    if (lastEvaluatedArrowOrientation == value)
                        return;

                    // The undo action captures the current orientation in its constructor, so it
                    // must be added before the field is overwritten; swapping these lines would
                    // record the new value and undo would restore nothing.
                    UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedArrowOrientation(this.Document, this), UndoActionType.Regular);
                    lastEvaluatedArrowOrientation = value;
                }
            }
        }

        /// <summary>
        /// Moniker of instance whose matrix defines broken out cross section orientation. 
        /// Null means the orientation does not change no matter what orientation the parent orientation instance goes to
        /// </summary>
        public IMoniker<ITransformInstance> OrientationMoniker
        {
            get
            {
                return orientationMoniker;
            }
        }

        /// <summary>
        /// Depth of region from transform position of Section def
        /// </summary>
        public double Depth
        {
            get
            {
                return depth;
            }
            set
            {
                if (value == depth)
                    return;

                // Backup must run before the field changes so the backed-up copy holds the old
                // depth; the equality check above keeps an unchanged value from adding a backup.
                Backup();
                depth = value;
            }
        }

        private class UndoLastEvaluatedArrowOrientation : Definition.BackupDefinition<BrokenOutCrossSectionDef>
        {
            private Matrix lastOrientation;
            public UndoLastEvaluatedArrowOrientation(IDocument doc, BrokenOutCrossSectionDef def)
                : base(doc, def)
            {
                lastOrientation = def.lastEvaluatedArrowOrientation;
            }

            /// <summary>
            /// returns the next undo action - works whether this is an undo or a redo action
            /// </summary>
            public override IUndoAction GetRedoAction()

            {
                // The redo action is built from the definition's current state, so when it is
                // created before Apply it captures the value that Apply is about to overwrite,
                // which lets the same class serve both undo and redo.
                return new UndoLastEvaluatedArrowOrientation(Document, this.Definition);
            }

            /// <summary>
            /// Applies the action
            /// </summary>
            public override void Apply()
            {
                Definition.lastEvaluatedArrowOrientation = lastOrientation;
            }

        }

        private class UndoLastEvaluatedPoint : Definition.MergeableBackupDefinition<BrokenOutCrossSectionDef>
        {
            private Point3D? lastEvaluatedPoint;
            public UndoLastEvaluatedPoint(BrokenOutCrossSectionDef def)
                : base(def)
            {
                this.lastEvaluatedPoint = def.lastEvaluatedPoint;
            }

            /// <summary>
            /// returns the next undo action - works whether this is an undo or a redo action
            /// </summary>
            public override IUndoAction GetRedoAction()
            {
                // Uses DefinitionOrOriginalDefinition instead of Definition, unlike the other undo
                // classes, so that a redo action can still be built when Definition is null; Apply
                // guards for that case.
                return new UndoLastEvaluatedPoint(this.DefinitionOrOriginalDefinition);
            }

            /// <summary>
            /// Applies the action
            /// </summary>
            public override void Apply()
            {
                // Definition may be null for this mergeable action, so Apply skips the write
                // instead of throwing.
                BrokenOutCrossSectionDef def = Definition;
                if (def != null)
                    def.lastEvaluatedPoint = lastEvaluatedPoint;
            }
        }

        /// <summary>
        /// Gets/sets the last evaluated point of RegionDef. might be null
        /// </summary>
        public Point3D? LastEvaluatedPoint
        {
            get
            {
                return lastEvaluatedPoint;
            }

            set
            {
                // Just assign when null
                if (lastEvaluatedPoint == null)
                {
                    // As with the arrow orientation, the first point is set without an undo entry,
                    // and a later null value is ignored rather than clearing it.
                    lastEvaluatedPoint = value;
                }
                else
                {
                    // doesn't have to act on null
                    if (!value.HasValue)
                        return;

                    // don't bother to take action when assigning the same point
                    if (lastEvaluatedPoint.Equals(value))
                        return;
                    else
                    {
                        // The undo action snapshots the point being replaced, so it has to be
                        // created before the assignment below.
                        UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedPoint(this), UndoActionType.Regular);
                        lastEvaluatedPoint = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the boundary curve.  The boundary curve defines the
        /// shape and parameterization of the cross section.
        /// </summary>
        public CompositeCurve BoundaryCurve
        {
            get
            {
                return boundaryCurve;
            }
            set
            {
                if (object.Equals(boundaryCurve, value))
                    return;

                // object.Equals also handles a null current curve, and equal curves skip the
                // backup entirely.
                Backup();
                boundaryCurve = value;
            }
        }

        /// <summary>
        /// sketched attach point of this broken out region to parent cross section
        /// </summary>
        public IDerivedPointGeometry RegionAttachmentPoint
        {
            get
            {
                return boundaryAttachmentPoint;
            }
            set
            {
                if (object.Equals(boundaryAttachmentPoint, value))
                    return;

                Backup();
                boundaryAttachmentPoint = value;
            }
        }

        /// <summary>
        /// Represents the name of the cross section.
        /// </summary>
        public virtual string Name
        {
            // Callers never see null; an unset name reads as an empty string, while the field
            // itself stays null for serialization.
            get { return name == null ? string.Empty: name; }
            set
            {
                if (value == name)
                    return;

                // Backed up before assignment so undo restores the previous name, which may be
                // null.
                Backup();
                name = value;
            }
        }

        private class UndoLastEvaluatedPlane : Definition.BackupDefinition<BrokenOutCrossSectionDef>
        {
            private IPlane lastEvaluatedPlane;
            public UndoLastEvaluatedPlane(IDocument doc, BrokenOutCrossSectionDef def)
                : base(doc, def)
            {
                this.lastEvaluatedPlane = def.lastEvaluatedPlane;
            }

            /// <summary>
            /// returns the next undo action - works whether this is an undo or a redo action
            /// </summary>
            public override IUndoAction GetRedoAction()
            {
                return new UndoLastEvaluatedPlane(Document, this.Definition);
            }

            /// <summary>
            /// Applies the action
            /// </summary>
            public override void Apply()
            {
                Definition.lastEvaluatedPlane = lastEvaluatedPlane;
            }

        }

        public IPlane LastEvaluatedPlane
        {
            get
            {
                return lastEvaluatedPlane;
            }

            set
            {
                // Just assign when null
                if (lastEvaluatedPlane == null)
                {
                    lastEvaluatedPlane = value;
                }
                else
                {
                    // doesn't have to act on null
                    if (value == null)
                        return;

                    // don't bother to take action when assigning the same plane
                    if (lastEvaluatedPlane == value || lastEvaluatedPlane.CompareTo(value) == 0)
                        return;
                    else
                    {
                        // Created before the assignment so the undo step holds the plane being
                        // replaced.
                        UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedPlane(this.Document, this), UndoActionType.Regular);
                        lastEvaluatedPlane = value;
                    }
                }
            }
        }

        #endregion

        #region Serialization
        /// <summary>
        /// Creates a new cross section from the info.
        /// This constructor is needed to correctly deserialize an cross section.
        /// </summary>
        protected internal BrokenOutCrossSectionDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }


        /// <summary>
        /// Serializes this object so it be deserialized through
        /// <see cref="BrokenOutCrossSectionDef(IDeserializationProxy)"/>.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // The moniker may be null, meaning the orientation stays fixed, and it is saved as
            // null in that case.
            info.AddValue("orientationMoniker", orientationMoniker);
            info.AddValue("boundaryAttachmentPoint", boundaryAttachmentPoint);
            info.AddValue("boundaryCurve", boundaryCurve);
            info.AddValue("lastEvaluatedPoint", lastEvaluatedPoint);
            info.AddValue("lastEvaluatedPlane", lastEvaluatedPlane);
            info.AddValue("name", name);
            info.AddValue("lastEvaluatedArrowOrientation", lastEvaluatedArrowOrientation);
            info.AddValue("depth", depth);

            // Marks the stream as BrokenOutCrossSectionDef_v1, so the keys written above must
            // match what that type reads back and what SetObjectData copies.
            DeserializationProxy.SetType(info, typeof(BrokenOutCrossSectionDef_v1));
        }

        internal void SetObjectData(BrokenOutCrossSectionDef_v1 data)
        {
            // Assigns the fields directly, bypassing the property setters, so loading adds no undo
            // or backup entries.
            lastEvaluatedPlane = data.lastEvaluatedPlane;
            name = data.name;
            boundaryAttachmentPoint = data.boundaryAttachmentPoint;
            boundaryCurve = data.boundaryCurve;
            lastEvaluatedPoint = data.lastEvaluatedPoint;
            orientationMoniker = data.orientationMoniker;
            lastEvaluatedArrowOrientation = data.lastEvaluatedArrowOrientation;
            depth = data.depth;
        }

        #endregion
    }
}
