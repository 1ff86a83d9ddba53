using System;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Leader point defined fully by the leader's shoulder leader point
    /// </summary>
    [Serializable]
    public class EndShoulderLeaderPointDef : ShoulderLeaderPointDef, IEndShoulderLeaderPointDef
    {
        /// <summary>
        /// Create a new end shoulder point definition
        /// </summary>
        /// <param name="parent">Parent for the leader point</param>
        public EndShoulderLeaderPointDef(IDefinition parent)
            : base(parent) { }

        /// <summary>
        /// Copy constructor that backs up another shoulder leader definition
        /// </summary>
        /// <param name="other">Shoulder leader definition to back up</param>
        protected EndShoulderLeaderPointDef(EndShoulderLeaderPointDef other)
            : base(other) { }

        /// <inheritdoc/>
        public new IEndShoulderLeaderPoint GetEvaluation(IEvalContext context)
        {
            // The cast to the base definition reaches its evaluation lookup rather than the
            // shoulder-level method, and the result is then narrowed to the end shoulder point
            // type.
            return (IEndShoulderLeaderPoint)((AnnotationLeaderPointDef)this).GetEvaluation(context);
        }

        /// <inheritdoc/>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Sealed so every end shoulder definition evaluates to an end shoulder point, which
            // the cast in GetEvaluation relies on.
            return new EndShoulderLeaderPoint(context, this);
        }

        /// <inheritdoc/>
        public sealed override IDefinition Clone()
        {
            // The copy constructor carries over the inherited offset, so a clone keeps the same
            // attachment.
            return new EndShoulderLeaderPointDef(this);
        }

        #region deserialization constructor and accompanying support methods

        internal protected EndShoulderLeaderPointDef(IDeserializationProxy proxy)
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
            // Written after the base data so the stream names this concrete type and reads back as
            // an end shoulder definition.
            DeserializationProxy.SetType(info, typeof(EndShoulderLeaderPointDef_v1));
        }

        /// <summary>
        /// No fields of its own are stored, so there is nothing to restore here.
        /// </summary>
        internal void SetObjectData(EndShoulderLeaderPointDef_v1 _) { }

        #endregion deserialization constructor and accompanying support methods

        /// <inheritdoc/>
        public override bool EqualAttachments(IAnnotationLeaderPointDef other)
        {
            // An end shoulder never matches a start shoulder, even when their parent and offset
            // agree.
            if (!(other is IEndShoulderLeaderPointDef)) return false;

            return base.EqualAttachments(other);
        }
    }
}
