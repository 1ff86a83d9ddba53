/*
 * Holds the stored state of a named selection: its name, an optional array of stored objects, and
 * an optional section plane. Name, StoredObjects and SectionPlane call Backup before they change,
 * and only when the value really differs. DiscardOnUpdate keeps the selection while it still has
 * stored objects, even when no selections are left. Serialization writes the three fields and
 * restores them from a NamedSelectionDef_v1.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.UserInterface;
using static OblaLio.Collections.CollectionHelper;

namespace OblaLio
{
    [Serializable]
    public class NamedSelectionDef : StoredSelectionDef, ISerializable, INamedSelectionDef
    {
        private string? name;

        private IStoredSelectionObject[]? storedObjects;

        private IPlane? sectionPlane;

        public NamedSelectionDef(IStoredSelectionTableDef parent, ICollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> selections, string? name)
            : base(parent, selections)
        {
            this.name = name;
        }

        protected NamedSelectionDef(NamedSelectionDef other) : base(other)
        {
            name = other.name;
            // The stored-object array is copied through ArrayHelper.Copy, while the section plane
            // reference is assigned as it is.
            storedObjects = ArrayHelper.Copy(other.storedObjects);
            sectionPlane = other.sectionPlane;
        }

        public new INamedSelection GetEvaluation(IEvalContext context) => (INamedSelection)base.GetEvaluation(context);

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new NamedSelection(context, this);
        }

        public override IDefinition Clone()
        {
            return new NamedSelectionDef(this);
        }

        protected override bool DiscardOnUpdate(int primariesToKeep, int secondariesToKeep)
        {
            // True only when nothing is kept and there are no stored objects. For example, 0
            // primaries, 0 secondaries and an empty or null array give true, while 0, 0 and one
            // stored object give false.
            return primariesToKeep == 0 && secondariesToKeep == 0 && (storedObjects == null || storedObjects.Length == 0);
        }
        #region Serialization and Deserialization

        protected internal NamedSelectionDef(IDeserializationProxy proxy) : base(proxy) { }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("name", name);
            info.AddValue("storedObjects", storedObjects);
            info.AddValue("sectionPlane", sectionPlane);
            DeserializationProxy.SetType(info, typeof(NamedSelectionDef_v1));
        }

        internal void SetObjectData(NamedSelectionDef_v1 data)
        {
            name = data.name;
            storedObjects = data.storedObjects;
            sectionPlane = data.sectionPlane;
        }

        #endregion Serialization and Deserialization

        #region INamedSelectionDef interface

        public string? Name
        {
            get => name;
            set
            {
                if (name == value) return;
                // A name already used by another named selection definition in the same table is
                // silently refused, and the name stays unchanged.
                foreach (INamedSelectionDef def in GetParent<IStoredSelectionTableDef>().GetChildren<INamedSelectionDef>())
                {
                    if (def != this && def.Name == value)
                    {
                        return;
                    }
                }

                Backup();
                name = value;
            }
        }

        public IStoredSelectionObject[]? StoredObjects 
        { 
            get => storedObjects;
            set
            {
                // Arrays are compared by reference, so assigning a new array with the same
                // contents still calls Backup.
                if (storedObjects == value) return;
                Backup();
                storedObjects = value;
            }
        }

        public IPlane? SectionPlane
        {
            get => sectionPlane;
            set
            {
                if (value == sectionPlane) return;
                Backup();
                sectionPlane = value;
            }
        }
        #endregion INamedSelectionDef interface
    }
}
