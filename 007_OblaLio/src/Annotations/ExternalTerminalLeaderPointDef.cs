using System;
using System.Runtime.Serialization;

using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    [Serializable]
    public class ExternalTerminalLeaderPointDef : TerminalLeaderPointDef, IExternalTerminalLeaderPointDef, ISerializable
    {
        private IDerivedPointGeometry pointReference;
        /// <summary>
        /// Nullable fields tell apart "never saved" from a saved origin or zero direction; the
        /// getters hide that difference from callers.
        /// </summary>
        private Point3D? savedLocation;
        private Direction? savedDirection;

        #region constructors
        public ExternalTerminalLeaderPointDef(IDefinition parent, AttachmentDirection dirChoice, LeaderTerminatorStyle style, IDerivedPointGeometry externalConnect)
            :base(parent, dirChoice, style)
        {
            pointReference=externalConnect;
        }

        protected ExternalTerminalLeaderPointDef(ExternalTerminalLeaderPointDef other)
            : base(other)
        {
            pointReference= other.pointReference;
            savedDirection = other.savedDirection;
            savedLocation = other.savedLocation;
        }

        /// <summary>
        /// Get the evaluation for this definition.  If this definition has never been
        /// evaluated, this method will construct a new evaluation object.  Otherwise,
        /// the cached evaluation object will be returned.
        /// </summary>
        /// <param name="context">The evaluation context.</param>
        public new IExternalTerminalLeaderPoint GetEvaluation(IEvalContext context)
        {
            return (IExternalTerminalLeaderPoint)base.GetEvaluation(context);
        }

        /// <summary>
        /// Create an evaluation for this definition.  This method will be called
        /// at most once for this evaluation context.  Subsequent calls to Evaluate
        /// for this definition will return the cached evaluation.
        /// </summary>
        /// <param name="context">The evaluation context.</param>
        /// <returns>The newly created evaluation object.</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new ExternalTerminalLeaderPoint(context, this);
        }

        /// <summary>
        /// Make a deep copy of this definition.
        /// </summary>
        /// <returns>The cloned definition object.</returns>
        public sealed override IDefinition Clone()
        {
            return new ExternalTerminalLeaderPointDef(this);
        }
        #endregion


        #region serialization
        protected internal ExternalTerminalLeaderPointDef(IDeserializationProxy proxy) : base(proxy) { }
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("pointReference", pointReference);
            info.AddValue("savedLocation", savedLocation);
            info.AddValue("savedDirection", savedDirection);

            // replace this object with a serialization proxy
            DeserializationProxy.SetType(info, typeof(ExternalTerminalLeaderPointDef_v1));

        }

        internal void SetObjectData(ExternalTerminalLeaderPointDef_v1 data)
        {

            this.pointReference = data.pointReference;
            this.savedLocation = data.savedLocation;
            savedDirection = data.savedDirection;
        }
        #endregion
        #region IExternalTerminalLeaderPointDef Members

        public Point3D SavedLocation
        {
            get { return savedLocation.HasValue ? savedLocation.Value : Point3D.Origin; }
            set { savedLocation = value; }
        }

        public Direction SavedDirection
        {
            get { return savedDirection.HasValue ? savedDirection.Value : Direction.Zero; }
            set { savedDirection = value; }
        }

        public IDerivedPointGeometry PointReference
        {
            get { return pointReference; }
            set
            {
                if (value == null)
                {
                    // someone's trying to sneak in a null -- don't accept it.
                    return;
                }
                // A reference cast catches the same instance, and Equals catches an equal one; in
                // both cases no backup is made and no change is recorded.
                if ((object)pointReference == (object)value || ((null != pointReference) && pointReference.Equals(value)))
                {
                    // no change
                    return;
                }

                // The backup is taken before the assignment so the previous reference can be
                // restored.
                Backup();
                pointReference = value;
            }
        }

        #endregion

        public override bool EqualAttachments(IAnnotationLeaderPointDef other)
        {
            IExternalTerminalLeaderPointDef cother = other as IExternalTerminalLeaderPointDef;
            if (cother == null) return false;

            // Attachments match only when both definitions are external and they refer to the same
            // point reference, or to equal ones.
            return (object)pointReference == (object)cother.PointReference || ((null != pointReference) && pointReference.Equals(cother.PointReference)); 

        }
    }
}
