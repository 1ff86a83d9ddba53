/*
 * Defines leader point definitions that hold an offset direction and distance on top of the
 * abstract jog base, with a start and an end variant. Each concrete variant builds its own
 * evaluation in CreateEvaluation, and the typed GetEvaluation wrappers cast the base result to the
 * matching interface. For serialization, the base writes both values, and each class then records
 * a versioned _v1 type through DeserializationProxy.SetType. Restoring runs through the proxy
 * constructor and then SetObjectData. The setters call Backup before any real change and do
 * nothing when the value is unchanged.
 */
using OblaLio.Annotations;

using OblaLio.Geometry;

using OblaLio.Serialization;

using System;

using System.Runtime.Serialization;



namespace OblaLio.Annotations

{

    #region Jog Leader Point Definitions



    [Serializable]

    public abstract class JogLeaderPointDef : AbstractJogLeaderPointDef, IJogLeaderPointDef, ISerializable

    {

        /// <summary>
        /// Compared with a tolerance, never exactly: the setter uses Accuracy.EqualDoubles and
        /// EqualAttachments uses Accuracy.EqualLengths.
        /// </summary>
        private double distance;

        private Direction offsetDirection;



        public JogLeaderPointDef(IDefinition parent, Direction offsetDirection, double distance) : base(parent)

        {

            this.offsetDirection = offsetDirection;

            this.distance = distance;

        }



        /// <summary>
        /// Copy constructor that the subclasses' Clone methods reach, so a clone carries the same
        /// direction and distance.
        /// </summary>
        protected JogLeaderPointDef(JogLeaderPointDef other) : base(other)

        {

            offsetDirection = other.offsetDirection;

            distance = other.distance;

        }



        /// <summary>
        /// The cast throws InvalidCastException if the evaluation that the subclass creates does
        /// not implement IJogLeaderPoint.
        /// </summary>
        public new IJogLeaderPoint GetEvaluation(IEvalContext context)

        {

            return (IJogLeaderPoint)base.GetEvaluation(context);

        }



        /// <summary>
        /// Leaves both fields at their defaults; SetObjectData fills them later from the versioned
        /// data object.
        /// </summary>
        protected internal JogLeaderPointDef(IDeserializationProxy proxy) : base(proxy)

        {

        }



        /// <summary>
        /// The keys "distance" and "offsetDirection" must match what the _v1 data type reads back.
        /// Subclasses call this first and then record their own _v1 type.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)

        {

            base.GetObjectData(info, context);

            info.AddValue("distance", distance);

            info.AddValue("offsetDirection", offsetDirection);

            DeserializationProxy.SetType(info, typeof(JogLeaderPointDef_v1));

        }



        internal void SetObjectData(JogLeaderPointDef_v1 data)

        {

            distance = data.distance;

            offsetDirection = data.offsetDirection;

        }



        /// <summary>
        /// The setter returns early when the new value is within EqualDoubles tolerance, so Backup
        /// only runs for a real change, and it runs before the field is overwritten.
        /// </summary>
        public double Distance

        {

            get { return distance; }

            set

            {

                if (Accuracy.EqualDoubles(distance, value))

                    return;

                Backup();

                distance = value;

            }

        }



        public Direction OffsetDirection

        {

            get { return offsetDirection; }

            set

            {

                // Directions are compared with ==, with no tolerance, unlike the distance.
                if (value == offsetDirection)

                    return;

                Backup();

                offsetDirection = value;

            }

        }



        /// <summary>
        /// Two points count as the same attachment only if they share the parent definition, have
        /// distances equal within EqualLengths, and have the same offset direction.
        /// </summary>
        public override bool EqualAttachments(IAnnotationLeaderPointDef other)

        {

            IJogLeaderPointDef defOther = other as IJogLeaderPointDef;

            if (other == null)

                return false;

            if (other.Parent != this.IDefinition.Parent)

                return false;

            if (!Accuracy.EqualLengths(distance, defOther.Distance) || offsetDirection != defOther.OffsetDirection)

                return false;

            return true;

        }

    }



    /// <summary>
    /// Start variant: it adds no state and differs from the end variant only in the evaluation it
    /// creates, its serialized type and its kind check in EqualAttachments.
    /// </summary>
    [Serializable]

    public class StartJogLeaderPointDef : JogLeaderPointDef, IStartJogLeaderPointDef, ISerializable

    {

        public StartJogLeaderPointDef(IDefinition parent, Direction offsetDirection, double distance)

            : base(parent, offsetDirection, distance)

        {

        }



        protected StartJogLeaderPointDef(StartJogLeaderPointDef other)

            : base(other)

        {

        }



        public new IStartJogLeaderPoint GetEvaluation(IEvalContext context)

        {

            return (IStartJogLeaderPoint)base.GetEvaluation(context);

        }



        /// <summary>
        /// Sealed, so every StartJogLeaderPointDef evaluates to a StartJogLeaderPoint.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)

        {

            return new StartJogLeaderPoint(context, this);

        }



        public sealed override IDefinition Clone()

        {

            return new StartJogLeaderPointDef(this);

        }



        protected internal StartJogLeaderPointDef(IDeserializationProxy proxy) : base(proxy)

        {

        }



        public new void GetObjectData(SerializationInfo info, StreamingContext context)

        {

            base.GetObjectData(info, context);

            // Runs after the base has written distance and offsetDirection, so the start-specific
            // type tag comes last.
            DeserializationProxy.SetType(info, typeof(StartJogLeaderPointDef_v1));

        }



        internal void SetObjectData(StartJogLeaderPointDef_v1 data)

        {

        }



        public override bool EqualAttachments(IAnnotationLeaderPointDef other)

        {

            // The kind is checked first, so a start point and an end point never compare equal,
            // even with identical direction, distance and parent.
            if (!(other is IStartJogLeaderPointDef))

                return false;

            return base.EqualAttachments(other);

        }

    }



    [Serializable]

    public class EndJogLeaderPointDef : JogLeaderPointDef, IEndJogLeaderPointDef, ISerializable

    {

        public EndJogLeaderPointDef(IDefinition parent, Direction offsetDirection, double distance)

            : base(parent, offsetDirection, distance)

        {

        }



        protected EndJogLeaderPointDef(EndJogLeaderPointDef other)

            : base(other)

        {

        }



        public new IEndJogLeaderPoint GetEvaluation(IEvalContext context)

        {

            return (IEndJogLeaderPoint)base.GetEvaluation(context);

        }



        /// <summary>
        /// Sealed, so every EndJogLeaderPointDef evaluates to an EndJogLeaderPoint.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)

        {

            return new EndJogLeaderPoint(context, this);

        }



        public sealed override IDefinition Clone()

        {

            return new EndJogLeaderPointDef(this);

        }



        protected internal EndJogLeaderPointDef(IDeserializationProxy proxy) : base(proxy)

        {

        }



        public new void GetObjectData(SerializationInfo info, StreamingContext context)

        {

            base.GetObjectData(info, context);

            DeserializationProxy.SetType(info, typeof(EndJogLeaderPointDef_v1));

        }



        internal void SetObjectData(EndJogLeaderPointDef_v1 data)

        {

        }



        public override bool EqualAttachments(IAnnotationLeaderPointDef other)

        {

            // Mirrors the start variant: only another end jog point can pass on to the shared
            // parent, distance and direction check.
            if (!(other is IEndJogLeaderPointDef))

                return false;

            return base.EqualAttachments(other);

        }

    }



    #endregion

}
