/*
 * Holds a derived planar geometry that serves as the section plane, the plane kept from the last
 * evaluation, and an optional name. Evaluation goes through the base class, which calls
 * CreateEvaluation to build a PlanarCrossSection; the typed GetEvaluation overloads only cast that
 * result. Name and derivation changes call Backup before assigning, while plane changes push an
 * internal undo action holding the previous plane. Serialization writes the three fields, and
 * SetObjectData reads them back from the versioned data type.
 */
using OblaLio;
using OblaLio.Geometry;
using System;

namespace OblaLio
{
    [Serializable]
    public class PlanarCrossSectionDef : CrossSectionDef, IPlanarCrossSectionDef, IBasePlanarCrossSectionDef, ICrossSectionDef, IDefinition, ICloneable, IUsageCounted, IVersionedDefinition, IHasVisibilityDef, IHasName, System.Runtime.Serialization.ISerializable
    {
        private IDerivedPlanarGeometry sectionPlaneDerivation;
        private Geometry.IPlane lastEvaluatedPlane;
        private string name;

        public virtual bool? MasterOverrideVisibility
        {
            // Reads as null whatever is assigned, because the setter discards its value.
            get { return null; }
            set { }
        }

        public PlanarCrossSectionDef(IDefinition parent, IDerivedPlanarGeometry cuttingPlane)
            : base(parent)
        {
            sectionPlaneDerivation = cuttingPlane;
        }

        public PlanarCrossSectionDef(IDefinition parent, IDerivedPlanarGeometry cuttingPlane, string name)
            : this(parent, cuttingPlane)
        {
            this.name = name;
        }

        /// <summary>
        /// Copy constructor used by Clone; the three fields take the source's values as they stand.
        /// </summary>
        protected PlanarCrossSectionDef(PlanarCrossSectionDef other)
            : base(other)
        {
            sectionPlaneDerivation = other.SectionPlaneDerivation;
            lastEvaluatedPlane = other.lastEvaluatedPlane;
            name = other.name;
        }

        /// <summary>
        /// The three fields stay at their defaults here; SetObjectData is the member that assigns
        /// them from the versioned data.
        /// </summary>
        protected internal PlanarCrossSectionDef(Serialization.IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public IPlanarCrossSection GetEvaluation(IEvalContext context)
        {
            return (IPlanarCrossSection)base.GetEvaluation(context);
        }

        IBasePlanarCrossSection IBasePlanarCrossSectionDef.GetEvaluation(IEvalContext context)
        {
            return (IBasePlanarCrossSection)base.GetEvaluation(context);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new PlanarCrossSection(context, this);
        }

        public override IDefinition Clone()
        {
            return new PlanarCrossSectionDef(this);
        }

        protected override bool DeleteWhenUnused
        {
            get
            {
                // Whenever GetParent finds an IPartDef, the section is kept even when unused;
                // otherwise the base rule decides.
                if (GetParent<IPartDef>() != null)
                    return false;
                return base.DeleteWhenUnused;
            }
        }

        public override bool Update()
        {
            if (!base.Update())
                return false;
            return true;
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("sectionPlaneDerivation", sectionPlaneDerivation);
            info.AddValue("lastEvaluatedPlane", lastEvaluatedPlane);
            info.AddValue("name", name);
            // Marks the data with PlanarCrossSectionDef_v1, the same type whose fields
            // SetObjectData reads.
            Serialization.DeserializationProxy.SetType(info, typeof(Serialization.PlanarCrossSectionDef_v1));
        }

        internal void SetObjectData(Serialization.PlanarCrossSectionDef_v1 data)
        {
            sectionPlaneDerivation = data.sectionPlaneDerivation;
            lastEvaluatedPlane = data.lastEvaluatedPlane;
            name = data.name;
        }

        public virtual string Name
        {
            get
            {
                // Callers never get null. Assigning "" while the field is null still counts as a
                // change, since "" differs from null, so Backup runs.
                if (name == null)
                    return string.Empty;
                return name;
            }
            set
            {
                // An unchanged value returns early, so Backup is not called.
                if (value == name)
                    return;
                Backup();
                name = value;
            }
        }

        public Geometry.IPlane LastEvaluatedPlane
        {
            get { return lastEvaluatedPlane; }
            set
            {
                // The first plane, set while the field is null, is stored without an undo action.
                if (lastEvaluatedPlane == null)
                {
                    lastEvaluatedPlane = value;
                    return;
                }
                // A null value is ignored, so this setter can never clear a plane once one is
                // held.
                if (value == null)
                    return;
                // The same reference, or a CompareTo result equal to the default
                // GeometryComparison value, counts as unchanged and records nothing.
                if (lastEvaluatedPlane == value || ((Geometry.IGeometry)lastEvaluatedPlane).CompareTo((Geometry.IGeometry)value) == default(Geometry.GeometryComparison))
                    return;
                // The action is built before the assignment so its constructor captures the old
                // plane.
                UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedPlane(Document, this), UndoActionType.Internal);
                lastEvaluatedPlane = value;
            }
        }

        public IDerivedPlanarGeometry SectionPlaneDerivation
        {
            get { return sectionPlaneDerivation; }
            set
            {
                // The equality test runs only when a derivation is held; from null, any
                // assignment, null included, calls Backup.
                if (sectionPlaneDerivation != null && ((IEquatable<IDerivedGeometry>)sectionPlaneDerivation).Equals((IDerivedGeometry)value))
                    return;
                Backup();
                sectionPlaneDerivation = value;
            }
        }

        /// <summary>
        /// Captures the plane at construction. Apply writes the field directly, skipping the
        /// setter, so applying it adds no new undo action. GetRedoAction captures whatever plane
        /// the definition holds when it is called.
        /// </summary>
        private class UndoLastEvaluatedPlane : Definition.BackupDefinition<PlanarCrossSectionDef>
        {
            private Geometry.IPlane lastEvaluatedPlane;

            public UndoLastEvaluatedPlane(IDocument doc, PlanarCrossSectionDef def)
                : base(doc, def)
            {
                lastEvaluatedPlane = def.lastEvaluatedPlane;
            }

            public override IUndoAction GetRedoAction()
            {
                return new UndoLastEvaluatedPlane(Document, Definition);
            }

            public override void Apply()
            {
                Definition.lastEvaluatedPlane = lastEvaluatedPlane;
            }
        }
    }
}
