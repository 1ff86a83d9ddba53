using System;
using SC = OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Represents the base class for algorithm-specific vertices.
    /// </summary>
    public abstract class ForeignVertex : ForeignTopology, IEquatable<ForeignVertex>
    {
        #region Fields
        /// <summary>
        /// The owning shell, fixed at construction.
        /// </summary>
        private readonly ForeignShell shell;

        #endregion
        #region ForeignVertex Members

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <value>The position.</value>
        public abstract SC.Point Position
        {
            // An add-in point, unwrapped by the wrapper into a modeler point.
            get;
        }
        #endregion

        #region ForeignVertex constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ForeignVertex"/> class.
        /// </summary>
        /// <param name="shell">The shell.</param>
        protected ForeignVertex(ForeignShell shell)
        {
            // Stored as given, with no null check.
            this.shell = shell;
        }

        #endregion

        #region IEquatable<ForeignVertex> Members

        /// <summary>
        /// Indicates whether this instance and another <see cref="ForeignVertex"/> are equal.
        /// </summary>
        /// <param name="other">Another <see cref="ForeignVertex"/> to compare with this instance.</param>
        /// <returns>
        /// <see langword="true"/> if the two instances are equal; otherwise,
        /// <see langword="false"/>.
        /// </returns>
        public abstract bool Equals(ForeignVertex other);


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
            // Non-vertex objects become null before the typed comparison.
            return Equals(obj as ForeignVertex);
        }


        /// <summary>
        /// Gets the hash code for the item.
        /// </summary>
        /// <returns>The hash code.</returns>
        public abstract override int GetHashCode();

        #endregion
    }
}
