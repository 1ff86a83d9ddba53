/*
 * Holds the definition of a leader annotation: an ordered list of point monikers plus an
 * all-around flag and visibility, color and line weight overrides. The class is that point list
 * itself, and Points returns the same instance. Each setter and list operation calls Backup before
 * it changes state, and most of them return early, without Backup, when the value is unchanged or
 * the item is null. Serialization writes the five leader fields after the base fields and tags the
 * payload with LeaderDef_v1, whose fields SetObjectData copies back in. Evaluation builds a Leader
 * from this definition, and Clone goes through the copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.Serialization;
using OblaLio;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    [Serializable]
    public class LeaderDef : LayeredDefinition, ISerializable, ILeaderDef, IHasLayerDef, IHasModifiableMasterVisibilityDef, IHasLockingDef, IHasMasterColorDef, IHasLineWeightDef, IDeserializationCallback, IList<IMoniker<IAnnotationLeaderPoint>>
    {
        #region Visibility and Color
        #region IHasLayerDef Members
        /// <summary>
        /// The leader stores no locking or line style: these getters return null and the setters
        /// discard the value.
        /// </summary>
        bool? IHasLayerDef.IsLocked
        {
            get { return null; }
            set { }
        }
        LineStyleId IHasLayerDef.LineStyleId
        {
            get { return null; }
            set { }
        }
        /// <summary>
        /// This property and OverrideLineWeight share the one lineWeight field, so writing through
        /// either interface changes what both return.
        /// </summary>
        LineWeight IHasLayerDef.LineWeight
        {
            get { return ((IHasLineWeightDef)this).OverrideLineWeight; }
            set { ((IHasLineWeightDef)this).OverrideLineWeight = value; }
        }
        #endregion

        #region IHasLineWeightDef Members
        LineWeight lineWeight;

        LineWeight IHasLineWeightDef.OverrideLineWeight
        {
            get { return this.lineWeight; }
            set
            {
                // An equal value returns before Backup, so assigning the current weight does not
                // call it.
                if (this.lineWeight.Equals(value))
                    return;
                this.Backup();
                this.lineWeight = value;
            }
        }
        #endregion

        #region IHasMasterVisibilityDef
        bool? visible = null;
        public bool? MasterOverrideVisibility
        {
            get { return this.visible; }
            set
            {
                // Lifted nullable comparison: null equals null, so clearing an unset value is a
                // no-op, but null versus false differs and calls Backup.
                if (visible == value)
                    return;
                this.Backup();
                this.visible = value;
            }
        }
        #endregion

        #region IHasLockingDef Members
        bool? IHasLockingDef.OverrideLocking
        {
            get { return null; }
            set { }
        }
        #endregion

        #region IHasMasterColorDef
        Color? color = null;
        Color? IHasMasterColorDef.MasterOverrideColor
        {
            get { return this.color; }
            set
            {
                // When both sides have values the Color structs are compared, so assigning the
                // same color skips Backup.
                if (color == value)
                    return;
                this.Backup();
                this.color = value;
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Backing store for the IList members below; its order is the point order, and Add, Insert
        /// and the indexer setter ignore null items.
        /// </summary>
        List<IMoniker<IAnnotationLeaderPoint>> pointOrderTable = new List<IMoniker<IAnnotationLeaderPoint>>();
        protected internal LeaderDef(IDeserializationProxy proxy) : base(proxy) { { } }
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Writes the same five fields that SetObjectData reads back from LeaderDef_v1, after
            // the base class has written its own.
            info.AddValue("pointOrderTable", this.pointOrderTable);
            info.AddValue("allAround", this.allAround);
            info.AddValue("visible", this.visible);
            info.AddValue("color", this.color);
            info.AddValue("lineWeight", this.lineWeight);
            DeserializationProxy.SetType(info, typeof(LeaderDef_v1));
        }
        internal void SetObjectData(LeaderDef_v1 data)
        {
            // The list from the data object is assigned directly, not copied, unlike in the copy
            // constructor.
            this.pointOrderTable = data.pointOrderTable;
            this.allAround = data.allAround;
            this.visible = data.visible;
            this.color = data.color;
            this.lineWeight = data.lineWeight;
        }

        public new Action RemapContents(DefinitionIdMapping mapping) { return base.RemapContents(mapping); }
        public LeaderDef(IDefinition parent) : base(parent) { }
        protected LeaderDef(LeaderDef other) : base(other)
        {
            // A new list is built so that adding or removing points on the clone leaves the
            // source's list alone; the moniker objects themselves are shared.
            this.pointOrderTable = new List<IMoniker<IAnnotationLeaderPoint>>(other.pointOrderTable);
            this.allAround = other.allAround;
            this.visible = other.visible;
            this.color = other.color;
            this.lineWeight = other.lineWeight;
        }
        /*IDeserializationCallback members*/
        public void OnDeserialization(Object sender) { }
        /// <summary>
        /// The cast throws InvalidCastException if the base evaluation is not an ILeader.
        /// </summary>
        public new ILeader GetEvaluation(IEvalContext context)
        {
            return (ILeader)base.GetEvaluation(context);
        }
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new Leader(context, this);
        }
        /// <summary>
        /// Going through the copy constructor carries over the base state and all five leader
        /// fields.
        /// </summary>
        public sealed override IDefinition Clone()
        {
            LeaderDef o = new LeaderDef(this);
            return o;
        }
        #region IList<IMoniker<IAnnotationLeaderPoint>> Members

        /// <summary>
        /// Because this returns the instance itself, edits made through Points reach the
        /// Backup-calling members below.
        /// </summary>
        public IList<IMoniker<IAnnotationLeaderPoint>> Points { get { return this; } }

        private bool allAround = false;
        public bool AllAround
        {
            get { return this.allAround; }
            set
            {
                // An unchanged flag returns before Backup.
                if (this.allAround.Equals(value)) return;
                this.Backup();
                this.allAround = value;
            }
        }


        int IList<IMoniker<IAnnotationLeaderPoint>>.IndexOf(IMoniker<IAnnotationLeaderPoint> item)
        {
            return this.pointOrderTable.IndexOf(item);
        }

        void IList<IMoniker<IAnnotationLeaderPoint>>.Insert(int index, IMoniker<IAnnotationLeaderPoint> item)
        {
            // A null item is ignored. A bad index throws from List.Insert only after Backup has
            // run.
            if (item == null)
                return;
            this.Backup();
            this.pointOrderTable.Insert(index, item);
        }
        void IList<IMoniker<IAnnotationLeaderPoint>>.RemoveAt(int index)
        {
            // Backup runs unconditionally, before List.RemoveAt checks the index.
            this.Backup();
            this.pointOrderTable.RemoveAt(index);
        }

        IMoniker<IAnnotationLeaderPoint> IList<IMoniker<IAnnotationLeaderPoint>>.this[int index]
        {
            get
            {
                return this.pointOrderTable[index];
            }
            set
            {
                if (value == null)
                    return;
                // The equality check runs only for an in-range index; an out-of-range index skips
                // it, reaches Backup, and then the List indexer throws.
                if (index >= 0 && index < this.pointOrderTable.Count)
                {
                    IMoniker<IAnnotationLeaderPoint> current = this.pointOrderTable[index];
                    // For example, setting index 2 to a moniker Equal to the one already there
                    // returns without Backup.
                    if (current != null && current.Equals(value))
                        return;
                }
                this.Backup();
                pointOrderTable[index] = value;
            }
        } 
        #endregion

        #region ICollection<IMoniker<IAnnotationLeaderPoint>> Members

        void ICollection<IMoniker<IAnnotationLeaderPoint>>.Add(IMoniker<IAnnotationLeaderPoint> item)
        {
            if (item == null)
                return;
            this.Backup();
            this.pointOrderTable.Add(item);
        }

        void ICollection<IMoniker<IAnnotationLeaderPoint>>.Clear()
        {
            // An empty list returns here, so clearing it twice calls Backup only once.
            if (this.pointOrderTable.Count == 0)
                return;
            this.Backup();
            this.pointOrderTable.Clear();
        }
        bool ICollection<IMoniker<IAnnotationLeaderPoint>>.Contains(IMoniker<IAnnotationLeaderPoint> item)
        {
            return this.pointOrderTable.Contains(item);
        }
        void ICollection<IMoniker<IAnnotationLeaderPoint>>.CopyTo(IMoniker<IAnnotationLeaderPoint>[] array, int arrayIndex)
        {
            this.pointOrderTable.CopyTo(array, arrayIndex);
        }
        int ICollection<IMoniker<IAnnotationLeaderPoint>>.Count
        {
            get { return this.pointOrderTable.Count; }
        }
        bool ICollection<IMoniker<IAnnotationLeaderPoint>>.IsReadOnly
        {
            get { return false; }
        }
        bool ICollection<IMoniker<IAnnotationLeaderPoint>>.Remove(IMoniker<IAnnotationLeaderPoint> item)
        {
            // Backup runs even when the item is absent, and in that case the method returns false.
            this.Backup();
            return this.pointOrderTable.Remove(item);
        } 
        #endregion

        #region IEnumerable<IMoniker<IAnnotationLeaderPoint>> Members

        IEnumerator<IMoniker<IAnnotationLeaderPoint>> IEnumerable<IMoniker<IAnnotationLeaderPoint>>.GetEnumerator()
        {
            return this.pointOrderTable.GetEnumerator();
        } 
        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.pointOrderTable.GetEnumerator();
        } 
        #endregion
        /// <summary>
        /// LayerId is forwarded to the base class property in both directions.
        /// </summary>
        ObjectId IHasLayerDef.LayerId { get { return base.LayerId; } set { base.LayerId = value; } }

    }
}
