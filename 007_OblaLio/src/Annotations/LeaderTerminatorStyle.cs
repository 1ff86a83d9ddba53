using System.Diagnostics.CodeAnalysis;

namespace OblaLio.Annotations
{
    /// <summary>
    /// A simple value type that represents leader terminator shape and fill style.
    /// </summary>
    /// <remarks>
    /// LeaderTerminatorStyle is a value type, because objects should not be able
    /// to share it. This also allows it to be stored in serialized documents.
    /// </remarks>
    [System.Serializable]
    public struct LeaderTerminatorStyle : System.IEquatable<LeaderTerminatorStyle>
    {
        /// <summary>
        /// Gets the <see cref="OblaLio.LeaderTerminatorShape"/> for this terminator style.
        /// </summary>
        public LeaderTerminatorShape Shape => this.shape;

        /// <summary>
        /// Gets the <see cref="OblaLio.LeaderTerminatorFillStyle"/> for this terminator style.
        /// </summary>
        public LeaderTerminatorFillStyle FillStyle => this.fillStyle;

        /// <summary>
        /// Creates an instance of the type.
        /// </summary>
        /// <param name="shape">The terminator shape.</param>
        /// <param name="fillStyle">The terminator fill style.</param>
        public LeaderTerminatorStyle(LeaderTerminatorShape shape, LeaderTerminatorFillStyle fillStyle)
        {
            // A struct constructor must assign every field before it returns, so both lines are
            // needed. Each value is converted into its ExtensibleEnum wrapper here.
            this.shape = shape;
            this.fillStyle = fillStyle;
        }

        /// <inheritdoc />
        public bool Equals(LeaderTerminatorStyle other) => this.shape == other.shape && this.fillStyle == other.fillStyle;

        /// <inheritdoc />
        public override string ToString() => $"Shape = {this.shape}, FillStyle = {this.fillStyle}";

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is LeaderTerminatorStyle && this.Equals((LeaderTerminatorStyle)obj);

        /// <inheritdoc />
        public override int GetHashCode() => this.shape.GetHashCode() ^ this.fillStyle.GetHashCode();

        /// <summary>
        /// Gets whether two <see cref="LeaderTerminatorStyle"/> instances have the same properties.
        /// </summary>
        public static bool operator ==(LeaderTerminatorStyle a, LeaderTerminatorStyle b) => a.Equals(b);

        /// <summary>
        /// Gets whether two <see cref="LeaderTerminatorStyle"/> instances have different properties.
        /// </summary>
        public static bool operator !=(LeaderTerminatorStyle a, LeaderTerminatorStyle b) => !(a == b);

        /// <summary>
        /// The leader terminator style for new objects.
        /// </summary>
        public static LeaderTerminatorStyle Default = new LeaderTerminatorStyle(LeaderTerminatorShape.Arrow, LeaderTerminatorFillStyle.Empty);

        /// <summary>
        /// A leader terminator style in which no leader terminator is drawn.
        /// </summary>
        public static LeaderTerminatorStyle None = new LeaderTerminatorStyle(LeaderTerminatorShape.None, LeaderTerminatorFillStyle.Empty);

        /// <summary>
        /// A leader terminator style with an open arrowhead, as an IDF file's leaders end.
        /// </summary>
        public static LeaderTerminatorStyle Arrow = new LeaderTerminatorStyle(LeaderTerminatorShape.Arrow, LeaderTerminatorFillStyle.Empty);

        /// <summary>
        /// A leader terminator style with a diagonal stroke (the oblique tick), as a welding
        /// symbol's leaders end.
        /// </summary>
        public static LeaderTerminatorStyle Diagonal = new LeaderTerminatorStyle(LeaderTerminatorShape.Oblique, LeaderTerminatorFillStyle.Empty);

        /// <summary>
        /// Because the type is [Serializable], these field names and types are part of the stored
        /// form, and renaming them breaks reading saved documents. Equals, GetHashCode and ToString
        /// read only these two fields, so any new field must be added to all three. A
        /// default(LeaderTerminatorStyle) skips the constructor, so it need not equal Default.
        /// </summary>
        private ExtensibleEnum<LeaderTerminatorShape> shape;
        private ExtensibleEnum<LeaderTerminatorFillStyle> fillStyle;
    }
}
