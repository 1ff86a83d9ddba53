using System;
using SC = OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Represents the base class for algorithm-specific edges.
    /// </summary>
    public abstract class ForeignEdge : ForeignTopology, IEquatable<ForeignEdge>
    {
        /// <summary>
        /// The owning shell, fixed at construction; it may be null if the subclass passes null.
        /// </summary>
        private readonly ForeignShell shell;

        /// <summary>
        /// Gets the wrapped curve.
        /// </summary>
        /// <value>The wrapped curve.</value>
        public abstract SC.Curve Curve
        {
            // An add-in curve; the wrapper unwraps it to the modeler's curve type when building
            // the trimmed curve.
            get;
        }
        /// <summary>
        /// Gets a value indicating whether this <see cref="ForeignEdge" /> is reversed.
        /// </summary>
        /// <value><c>true</c> if reversed; otherwise, <c>false</c>.</value>
        public abstract bool IsReversed
        {
            // When true, the wrapper swaps the start and end parameters when it trims the curve.
            get;
        }
        /// <summary>
        /// Gets the start vertex.
        /// </summary>
        /// <value>The start vertex.</value>
        public abstract ForeignVertex StartVertex
        {
            // May be null; the wrapper then uses the whole untrimmed curve.
            get;
        }
        /// <summary>
        /// Gets the end vertex.
        /// </summary>
        /// <value>The end vertex.</value>
        public abstract ForeignVertex EndVertex
        {
            // Read together with StartVertex; only StartVertex is checked for null before this is
            // used.
            get;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ForeignEdge"/> class.
        /// </summary>
        /// <param name="shell">The shell.</param>
        protected ForeignEdge(ForeignShell shell)
        {
            // Stored as given; nothing here checks it.
            this.shell = shell;
        }

        #region IEquatable<ForeignEdge> Members

        /// <summary>
        /// Indicates whether this instance and another <see cref="ForeignEdge"/> are equal.
        /// </summary>
        /// <param name="other">Another <see cref="ForeignEdge"/> to compare with this instance.</param>
        /// <returns>
        /// <see langword="true"/> if the two instances are equal; otherwise,
        /// <see langword="false"/>.
        /// </returns>
        public abstract bool Equals(ForeignEdge other);


        #endregion

        #region IEquatable Members

        /// <summary>
        /// Indicates whether this instance and another object are equal.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>
        /// <see langword="true"/> if the two instances are equal; otherwise,
        /// <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Non-edge objects arrive as null, so the typed Equals decides that case.
            return Equals(obj as ForeignEdge);
        }

        /// <summary>
        /// Gets the hash code for the item.
        /// </summary>
        /// <returns>The hash code.</returns>
        public abstract override int GetHashCode();

        #endregion
    }
}
