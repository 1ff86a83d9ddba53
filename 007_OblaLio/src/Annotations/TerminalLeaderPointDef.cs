using System;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Definition for a terminal leader point which controls arrow overrides and display style
    /// </summary>
    [Serializable]
    public abstract class TerminalLeaderPointDef : AnnotationLeaderPointDef, ITerminalLeaderPointDef
    {
        /// <summary>
        /// Stored as an extensible enum, so the chosen direction is kept through serialization and
        /// reads back as an AttachmentDirection.
        /// </summary>
        ExtensibleEnum<AttachmentDirection> directionChoice;
        LeaderTerminatorStyle style;
        /// <summary>
        /// Each override is null when not set, so the drawing falls back to its own size for that
        /// value.
        /// </summary>
        double? arrowOverrideLength;
        double? arrowOverrideWidth;
        double? terminatorOverrideSize;

        /// <summary>
        /// Construct a new terminal point definition
        /// </summary>
        /// <param name="parent">Parent for the new point</param>
        /// <param name="dirChoice">Preferred attachment direction on the part</param>
        /// <param name="style">Termination style for the leader</param>
        public TerminalLeaderPointDef(IDefinition parent, AttachmentDirection dirChoice, LeaderTerminatorStyle style)
            : base(parent)
        {
            // Overrides start unset; only direction and style are required when a point is
            // created.
            this.directionChoice = dirChoice;
            this.style = style;
        }

        /// <summary>
        /// Copy constructor that backs up another terminal point definition
        /// </summary>
        /// <param name="other">Definition to back up</param>
        protected TerminalLeaderPointDef(TerminalLeaderPointDef other)
            : base(other)
        {
            directionChoice = other.directionChoice;
            style = other.style;
            arrowOverrideLength = other.arrowOverrideLength;
            arrowOverrideWidth = other.arrowOverrideWidth;
            // Every stored field is copied so that a backup restores the whole terminal state.
            terminatorOverrideSize = other.terminatorOverrideSize;
        }

        /// <inheritdoc/>
        public new ITerminalLeaderPoint GetEvaluation(IEvalContext context)
        {
            return (ITerminalLeaderPoint)base.GetEvaluation(context);
        }

        #region deserialization constructor and accompanying support methods

        internal protected TerminalLeaderPointDef(IDeserializationProxy proxy)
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
            info.AddValue("directionChoice", directionChoice);
            info.AddValue("style", style);
            info.AddValue("arrowOverrideLength", arrowOverrideLength);
            info.AddValue("arrowOverrideWidth", arrowOverrideWidth);
            info.AddValue("terminatorOverrideSize", terminatorOverrideSize);
            // Field names written here must match those read back through the versioned data type
            // in SetObjectData.
            DeserializationProxy.SetType(info, typeof(TerminalLeaderPointDef_v1));
        }

        internal void SetObjectData(TerminalLeaderPointDef_v1 data)
        {
            style = data.style;
            directionChoice = data.directionChoice;
            arrowOverrideLength = data.arrowOverrideLength;
            arrowOverrideWidth = data.arrowOverrideWidth;
            terminatorOverrideSize = data.terminatorOverrideSize;
        }

        #endregion deserialization constructor and accompanying support methods

        /// <summary>
        /// Overrides the arrow length used when drawing terminator arrows
        /// </summary>
        public double? ArrowOverrideLength
        {
            get { return arrowOverrideLength; }
            set
            {
                // An unchanged value, including null over null, returns early so no needless undo
                // step is recorded.
                if (Nullable.Equals(arrowOverrideLength, value))
                    return;
                // Backup runs before the assignment so undo restores the earlier length.
                Backup();
                arrowOverrideLength = value;
            }
        }

        /// <summary>
        /// Overrides the arrow width used when drawing terminator arrows
        /// </summary>
        public double? ArrowOverrideWidth
        {
            get { return arrowOverrideWidth; }
            set
            {
                if (Nullable.Equals(arrowOverrideWidth, value))
                    return;
                Backup();
                arrowOverrideWidth = value;
            }
        }

        /// <summary>
        /// Overrides the terminator user setting size for this leader point, null for no overrides
        /// </summary>
        public double? TerminatorOverrideSize
        {
            get { return terminatorOverrideSize; }
            set
            {
                if (Nullable.Equals(terminatorOverrideSize, value))
                    return;
                Backup();
                terminatorOverrideSize = value;
            }
        }

        /// <summary>
        /// Preferred attachment direction on the part
        /// </summary>
        public AttachmentDirection AttachDirection
        {
            get { return directionChoice; }
            set
            {
                // The incoming value is converted to the stored enum type so both sides are
                // compared the same way; an equal direction records no undo step.
                if (directionChoice == (ExtensibleEnum<AttachmentDirection>)value)
                    return;
                // Undo state is captured before the direction changes.
                Backup();
                directionChoice = value;
            }
        }

        /// <inheritdoc/>
        public LeaderTerminatorStyle TerminatorStyle
        {
            get { return style; }
            set
            {
                // Only a real change of style records undo state.
                if (style == value)
                    return;
                Backup();
                style = value;
            }
        }
    }
}
