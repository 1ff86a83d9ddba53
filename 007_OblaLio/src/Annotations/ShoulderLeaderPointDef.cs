using System;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Abstract definition for a shoulder leader point
    /// </summary>
    [Serializable]
    public abstract class ShoulderLeaderPointDef : AbstractJogLeaderPointDef, IShoulderLeaderPointDef
    {
        /// <summary>
        /// Null means no offset has been set; a value is a length measured from the outer
        /// attachment to the shoulder point.
        /// </summary>
        double? offsetFromOuterPoint;

        /// <summary>
        /// Create a new shoulder point definition
        /// </summary>
        /// <param name="parent">Parent for the leader point</param>
        public ShoulderLeaderPointDef(IDefinition parent)
            : base(parent) { }

        /// <summary>
        /// Copy constructor that backs up another shoulder leader definition
        /// </summary>
        /// <param name="other">Shoulder leader definition to back up</param>
        protected ShoulderLeaderPointDef(ShoulderLeaderPointDef other)
            : base(other)
        {
            offsetFromOuterPoint = other.offsetFromOuterPoint;
        }

        /// <inheritdoc/>
        public new IShoulderLeaderPoint GetEvaluation(IEvalContext context)
        {
            return (IShoulderLeaderPoint)base.GetEvaluation(context);
        }

        #region deserialization constructor and accompanying support methods

        internal protected ShoulderLeaderPointDef(IDeserializationProxy proxy)
            : base(proxy) { }

        /// <summary>
        /// Serialization support--do not use
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        public new void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("offsetFromOuterPoint", offsetFromOuterPoint);
            // The stream records the versioned data type, so the fields added here must stay in
            // step with what that type reads back.
            DeserializationProxy.SetType(info, typeof(ShoulderLeaderPointDef_v1));
        }

        internal void SetObjectData(ShoulderLeaderPointDef_v1 data)
        {
            offsetFromOuterPoint = data.offsetFromOuterPoint;
        }

        #endregion deserialization constructor and accompanying support methods

        /// <summary>
        /// The offset from the outer attachment to the shoulder point
        /// </summary>
        public double? OffsetFromOuterPoint
        {
            get { return offsetFromOuterPoint; }
            set
            {
                // Setting the same value, including null over null, leaves the definition
                // untouched and records no undo state.
                if (Nullable.Equals(offsetFromOuterPoint, value))
                    return;
                // Undo state is captured before the field changes, so the backup holds the
                // previous offset.
                Backup();
                offsetFromOuterPoint = value;
            }
        }

        /// <inheritdoc/>
        public override bool EqualAttachments(IAnnotationLeaderPointDef other)
        {
            // Points are only comparable when they are shoulder definitions sharing the same
            // parent.
            if (!(other is IShoulderLeaderPointDef otherPoint) ||
                otherPoint.Parent != Parent)
            {
                return false;
            }

            // If either offset is unset, both must be unset to match; a set offset never equals an
            // unset one.
            if (offsetFromOuterPoint == null || otherPoint.OffsetFromOuterPoint == null)
                return offsetFromOuterPoint == otherPoint.OffsetFromOuterPoint;

            // Set offsets are compared with the length tolerance rather than exact equality, so
            // 1.0 and 1.0000000001 may count as equal.
            return Accuracy.EqualLengths((double)offsetFromOuterPoint, (double)otherPoint.OffsetFromOuterPoint);
        }
    }
}
