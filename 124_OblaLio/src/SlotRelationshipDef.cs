/*
 * Defines a slot relationship on a part: on top of the face set, origin and direction kept by the
 * base class, it holds two end-face monikers, a sweep trajectory curve and a sweep distance.
 * CreateEvaluation builds a SlotRelationship from this definition, and GetEvaluation returns the
 * base result cast to the slot interface. Clone, Transform and the serialization members each call
 * the base first and then handle the three slot fields. Serialization writes those fields and tags
 * the data with the SlotRelationshipDef_v1 type, whose values SetObjectData later copies back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using OblaLio.Serialization;

using OblaLio.Collections;

using OblaLio.Geometry;
using OblaLio.Controls;
using OblaLio.Modeler;





namespace OblaLio
{
    [Serializable]
    public class SlotRelationshipDef : CompositeFaceRelationshipDef, ISlotRelationshipDef, ISerializable
    {
        #region Members
         /// <summary>
         /// Holds exactly two entries, end1 then end2, as set by the public constructor, and
         /// EndFaces returns them in that order.
         /// </summary>
         IMoniker<INominalFace>[] endFaces;
         CompositeCurve sweepTrajectory;
         double sweepDistance;
        #endregion

        #region Constructors
        public SlotRelationshipDef(IPartDef parent, ICollection<IMoniker<INominalFace>> faces,
            IMoniker<INominalFace> end1, IMoniker<INominalFace> end2,
            Point3D origin, Direction dir, CompositeCurve sweepTrajectory, double sweepDistance)
            : base(parent, faces, origin, dir)
        {
            this.endFaces = new IMoniker<INominalFace>[] { end1, end2 };
            this.sweepTrajectory = sweepTrajectory;
            this.sweepDistance = sweepDistance;
        }

        protected SlotRelationshipDef(SlotRelationshipDef other) : base(other)
        {
            // The clone gets the same array and curve references as the source, so both share them
            // until Transform gives the clone a new trajectory.
            this.endFaces = other.endFaces;
            this.sweepTrajectory = other.sweepTrajectory;
            this.sweepDistance = other.sweepDistance;
        }
        #endregion

        #region Methods

        public new ISlotRelationship GetEvaluation(IEvalContext context)
        {
            // The cast throws InvalidCastException if the base evaluation is not an
            // ISlotRelationship.
            return (ISlotRelationship) base.GetEvaluation(context);
        }

        /// <summary>
        /// Method to create Evaluation for the Slot Relationship.
        /// </summary>
        /// <param name="context">Evaluation context.</param>
        /// <returns>Relationship instance which has evaluated Relationship</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SlotRelationship(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new SlotRelationshipDef(this);
        }

        public override bool Update()
        {
            if (!base.Update())
            {
                return false;
            }

            return true;
        }

        public override void Transform(Matrix trans)
        {
            // A null or identity matrix returns before the base transform runs, so nothing at all
            // changes.
            if (trans == null || trans.IsIdentity)
                return;
            base.Transform(trans);
            if (sweepTrajectory != null)
            {
                // Only the trajectory is replaced with a transformed copy, while sweepDistance and
                // the end faces stay as they are.
                sweepTrajectory = sweepTrajectory.CreateTransformedCopy(trans);
            }
        }

        #endregion

        #region Serialization
        /// <summary>
        /// Only the base state is restored here, and the slot fields keep their defaults until
        /// SetObjectData fills them.
        /// </summary>
        protected internal SlotRelationshipDef(IDeserializationProxy proxy) : base(proxy) { }

        #region ISerializable Members

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("endFaces", endFaces);
            info.AddValue("sweepTrajectory", sweepTrajectory);
            info.AddValue("sweepDistance", sweepDistance);
            // Recording SlotRelationshipDef_v1 as the type routes deserialization through that
            // type, from which SetObjectData takes the three slot fields.
            DeserializationProxy.SetType(info, typeof(SlotRelationshipDef_v1));
        }

        #endregion
        internal void SetObjectData(SlotRelationshipDef_v1 data)
        {
            this.endFaces = data.endFaces;
            this.sweepTrajectory = data.sweepTrajectory;
            this.sweepDistance = data.sweepDistance;
        }

        #endregion

        #region Properties

        public ICollection<IMoniker<INominalFace>> EndFaces
        {
            get
            {
                return CollectionHelper.AsReadOnly<IMoniker<INominalFace>>(endFaces);
            }
        }

        public CompositeCurve SweepTrajectory
        {
            get
            {
                return sweepTrajectory;
            }
        }
        public double SweepDistance
        {
            get
            {
                return sweepDistance;
            }
        }


        #endregion

        #region Evaluation helpers

        public override void RemoveFace(IMoniker<INominalFace> nomFaceMoniker)
        {
            base.RemoveFace(nomFaceMoniker);

            foreach (IMoniker<INominalFace> endMon in endFaces)
            {
            }
        }

        #endregion
    }
}
