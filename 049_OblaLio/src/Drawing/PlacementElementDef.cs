/*
 * Defines the placement element of a drawing view: a list of placement relationships plus a
 * user-chosen position. It produces PlacementElement evaluations and clones by copying its fields.
 * Its two fields are saved through ISerializable and restored from a versioned data object handed
 * to SetObjectData. Property setters call Backup before changing state and skip it when nothing
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Collections;

namespace OblaLio.Drawing
{
    [Serializable][SingletonAttribute]
    [PreserveWhenViewIsDeleted]
    public class PlacementElementDef : ViewElementDef, IPlacementElementDef, ISerializable
    {
        #region Constructors
        public PlacementElementDef(IDrawingViewDef parent, Point3D userPosition)
            : base(parent)
        {
            this.placementRelationships = new List<IPlacementViewRelationship>();
            this.userPosition = userPosition;
        }

        protected PlacementElementDef(PlacementElementDef other)
            : base(other)
        {
            // The relationship list is copied into a new List, so the clone and the original can
            // change their lists separately; the relationship objects themselves are shared.
            this.placementRelationships = new List<IPlacementViewRelationship>(other.placementRelationships);
            this.userPosition = other.userPosition;
        }

        /// <summary>
        /// Leaves both fields unset; they are filled when SetObjectData receives the deserialized
        /// data.
        /// </summary>
        protected internal PlacementElementDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }
        #endregion

        #region Evaluations
        public new IPlacementElement GetEvaluation(IEvalContext context)
        {
            return (IPlacementElement)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new PlacementElement(context, this);
        }
        #endregion

        #region Implementation of abstract members
        public sealed override IDefinition Clone()
        {
            return new PlacementElementDef(this);
        }
        #endregion

        #region Update
        public override bool Update()
        {
            if (!base.Update())
                return false;
            return true;
        }
        #endregion

        #region Serialization
        /// <summary>
        /// The keys written here must match what PlacementElementDef_v1 carries back into
        /// SetObjectData; SetType records that type with the serialized data.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("placementRelationships", this.placementRelationships);
            info.AddValue("userPosition", userPosition);
            DeserializationProxy.SetType(info, typeof(PlacementElementDef_v1));
        }

        internal void SetObjectData(PlacementElementDef_v1 data)
        {
            this.placementRelationships = data.placementRelationships;
            this.userPosition = data.userPosition;
        }
        #endregion

        #region Properties
        public IList<IPlacementViewRelationship> Relationships
        {
            get
            {
               // Callers get a read-only wrapper, so changes to the list must go through the
               // setter.
               return ListHelper.AsReadOnly<IPlacementViewRelationship>(placementRelationships);
            }
            set
            {
                // Only reference equality is checked. Assigning the same list instance is a no-op,
                // while an equal but different list still triggers Backup and a fresh copy.
                if (value == placementRelationships)
                    return;
                Backup();
                this.placementRelationships = new List<IPlacementViewRelationship>(value);
            }
        }

        public Point3D UserPosition
        {
            get
            {
                return userPosition;
            }
            set
            {
                // Only the first two coordinates are compared, within Accuracy.EqualLengths
                // tolerance, and only those two are copied. The stored third coordinate is never
                // changed by this setter, and a value that differs only in its third coordinate is
                // ignored.
                if (Accuracy.EqualLengths(value[0],userPosition[0]) && Accuracy.EqualLengths(value[1],userPosition[1]))
                    return;
                Backup();
                userPosition[0] = value[0];
                userPosition[1] = value[1];
            }
        }
        #endregion

        #region Fields
        IList<IPlacementViewRelationship> placementRelationships;
        Point3D userPosition;
        #endregion
    }
}
