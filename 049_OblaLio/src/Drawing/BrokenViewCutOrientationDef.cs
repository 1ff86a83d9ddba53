/*
 * Holds the stored settings of a broken view's cut orientation: an optional cut orientation, the
 * geometry that gives its alignment, and the last evaluated point and direction. Changes to the
 * orientation, alignment source and creation version go through Backup() first. Changes to the
 * last evaluated point and direction add their own undo actions instead, through nested action
 * classes that capture and restore the old value. Serialization writes every field under fixed
 * keys and tags the data with a versioned proxy type, whose data SetObjectData copies back. A
 * static migration step moves these definitions from a drawing sheet parent up to the enclosing
 * drawing.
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
    public class BrokenViewCutOrientationDef : UsageCountedDefinition, IBrokenViewCutOrientationDef, IDefinition, ICloneable, IUsageCounted, IVersionedDefinition, System.Runtime.Serialization.ISerializable
    {
        private int createdInVersion;
        private Direction? lastEvaluatedDirection;
        private Point3D? lastEvaluatedPoint;
        private ExtensibleEnum<CutOrientation>? cutOrientation;

        #region Serialization
        /// <summary>
        /// Deserialization entry point; the fields stay at their defaults until SetObjectData
        /// copies them from the proxy data.
        /// </summary>
        protected internal BrokenViewCutOrientationDef(OblaLio.Serialization.IDeserializationProxy proxy) : base(proxy)
        {
        }
        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The key names below are the saved format, so renaming one changes what stored data
            // holds.
            base.GetObjectData(info, context);
            info.AddValue("createdInVersion", createdInVersion);
            info.AddValue("alignmentDerivation", alignmentDerivation);
            info.AddValue("lastEvaluatedDirection", lastEvaluatedDirection);
            info.AddValue("lastEvaluatedPoint", lastEvaluatedPoint);
            info.AddValue("cutOrientation", cutOrientation);
            // Tags the stream with the v1 proxy type, the same type whose data SetObjectData reads
            // back.
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.BrokenViewCutOrientationDef_v1));
        }
        internal void SetObjectData(OblaLio.Serialization.BrokenViewCutOrientationDef_v1 data)
        {
            createdInVersion = data.createdInVersion;
            alignmentDerivation = data.alignmentDerivation;
            lastEvaluatedDirection = data.lastEvaluatedDirection;
            cutOrientation = data.cutOrientation;
            lastEvaluatedPoint = data.lastEvaluatedPoint;
        }
        #endregion


        public CutOrientation? CutOrientation
        {
            get { return (CutOrientation?)cutOrientation; }
            set
            {
                // Skips Backup() when the value is unchanged, so a repeated set records nothing.
                if (cutOrientation == (ExtensibleEnum<CutOrientation>?)value)
                    return;

                Backup();
                cutOrientation = (ExtensibleEnum<CutOrientation>?)value;
            }
        }

        private IDerivedGeometry alignmentDerivation;
        public IDerivedGeometry AlignmentDerivation
        {
            get { return alignmentDerivation; }
            set
            {
                // Backup() runs before the field changes, so it sees the old value, and it runs
                // even when the same value is set again.
                Backup();
                alignmentDerivation = value;
            }
        }

        /// <summary>
        /// Undo step for LastEvaluatedPoint: the constructor captures the definition's current
        /// value, and Apply writes that value back.
        /// </summary>
        private class UndoLastEvaluatedPoint : Definition.BackupDefinition<BrokenViewCutOrientationDef>
        {
            private Point3D? lastPoint;

            public UndoLastEvaluatedPoint(IDocument doc, BrokenViewCutOrientationDef def) : base(doc, def)
            {
                lastPoint = def.lastEvaluatedPoint;
            }

            public override IUndoAction GetRedoAction()
            {
                // Builds a fresh action from the definition's value at that moment, so redo
                // restores whatever was there before this undo.
                return new UndoLastEvaluatedPoint(Document, Definition);
            }

            public override void Apply()
            {
                Definition.lastEvaluatedPoint = lastPoint;
            }
        }

        public Point3D? LastEvaluatedPoint
        {
            get
            {
                return lastEvaluatedPoint;
            }
            set
            {
                //undo redo will call property with null value so doesnt get valid undo action set to history and frame doesnt update until mouse move
                if (!lastEvaluatedPoint.HasValue)
                {
                    lastEvaluatedPoint = value;
                    return;
                }

                // A null value never clears a point that is already set; it is ignored.
                if (!value.HasValue)
                    return;

                if (lastEvaluatedPoint.Equals(value))
                    return;

                // The action is built before the assignment, so it captures the old point that
                // undo will restore.
                UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedPoint(Document, this), UndoActionType.FromUserInput);
                lastEvaluatedPoint = value;
            }
        }

        /// <summary>
        /// Undo step for LastEvaluatedDirection, built the same way as UndoLastEvaluatedPoint: it
        /// captures the current value and Apply restores it.
        /// </summary>
        private class UndoLastEvaluatedDirection : Definition.BackupDefinition<BrokenViewCutOrientationDef>
        {
            private Direction? lastEvaluatedDirection;

            public UndoLastEvaluatedDirection(IDocument doc, BrokenViewCutOrientationDef def) : base(doc, def)
            {
                lastEvaluatedDirection = def.lastEvaluatedDirection;
            }

            public override IUndoAction GetRedoAction()
            {
                return new UndoLastEvaluatedDirection(Document, Definition);
            }

            public override void Apply()
            {
                Definition.lastEvaluatedDirection = lastEvaluatedDirection;
            }
        }

        public Direction? LastEvaluatedDirection
        {
            get
            {
                return lastEvaluatedDirection;
            }
            set
            {
                //undo redo will call property with null value so doesnt get valid undo action set to history and frame doesnt update until mouse move
                if (!lastEvaluatedDirection.HasValue)
                {
                    lastEvaluatedDirection = value;
                    return;
                }
                
                if (!value.HasValue)
                    return;

                // Both values are known to be non-null here, so .Value is safe; a direction that
                // IsSameAs reports as matching counts as unchanged and adds no undo step.
                if (lastEvaluatedDirection == value || lastEvaluatedDirection.Value.IsSameAs(value.Value))
                    return;

                UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedDirection(Document, this), UndoActionType.FromUserInput);
                lastEvaluatedDirection = value;
            }
        }

        public BrokenViewCutOrientationDef(IDefinition parent, IDerivedPlanarGeometry alignmentDerivation, CutOrientation? cutOrientation) : base(parent)
        {
            this.alignmentDerivation = alignmentDerivation;
            this.cutOrientation = (ExtensibleEnum<CutOrientation>?)cutOrientation;

            // New definitions record 600 as their creation version; CreatedInVersion exposes it as
            // a BuildVersion.MajorReleaseVersions value.
            this.createdInVersion = 600;
        }

        /// <summary>
        /// Copy constructor used by Clone; it copies every field, including the last evaluated
        /// point and direction.
        /// </summary>
        protected BrokenViewCutOrientationDef(BrokenViewCutOrientationDef other) : base(other)
        {
            createdInVersion = other.createdInVersion;
            lastEvaluatedDirection = other.lastEvaluatedDirection;
            alignmentDerivation = other.alignmentDerivation;
            cutOrientation = other.cutOrientation;
            lastEvaluatedPoint = other.lastEvaluatedPoint;
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new BrokenViewCutOrientation(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new BrokenViewCutOrientationDef(this);
        }

        public new IBrokenViewCutOrientation GetEvaluation(IEvalContext context)
        {
            // Casts the base result, so a base evaluation of any other type throws
            // InvalidCastException.
            return (IBrokenViewCutOrientation)base.GetEvaluation(context);
        }

        protected override bool DeleteWhenUnused
        {
            get { return false; }
        }

        public override bool Update()
        {
            if (!base.Update())
                return false;

            return true;
        }

        /// <summary>
        /// Stored as an int and exposed as the enum; the protected setter calls Backup() only when
        /// the number actually changes.
        /// </summary>
        public BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get { return (BuildVersion.MajorReleaseVersions)createdInVersion; }
            protected set
            {
                if (createdInVersion == (int)value)
                    return;

                Backup();
                createdInVersion = (int)value;
            }
        }

        /// <summary>
        /// Migration step: reparents each BrokenViewCutOrientationDef whose parent is a
        /// DrawingSheetDef to the IDrawingDef returned by GetParent.
        /// </summary>
        public static void MoveBrokenViewOrientationToDrawings(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            var thisDefAndSubDefs = new Collections.LazyList<BrokenViewCutOrientationDef>();
            // Matches are gathered in a first pass and reparented in a second, so no Parent
            // changes while doc.Definitions is being walked.
            foreach (var def in Collections.Walk.Filter<BrokenViewCutOrientationDef>(doc.Definitions))
            {
                if (def.Parent is DrawingSheetDef)
                {
                    thisDefAndSubDefs.Add(def);
                }
            }

            foreach (var def in thisDefAndSubDefs)
            {
                var drawing = def.GetParent<IDrawingDef>();
                // When GetParent returns no drawing, the definition keeps its sheet parent.
                if (drawing != null)
                {
                    def.Parent = drawing;
                }
            }
        }
    }
}
