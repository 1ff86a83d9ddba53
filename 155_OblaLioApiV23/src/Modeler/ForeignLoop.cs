using System;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Represents the base class for algorithm-specific loops.
    /// </summary>
    public abstract class ForeignLoop : ForeignObject, IEquatable<ForeignLoop>
    {
        #region Fields
        /// <summary>
        /// The owning face, fixed at construction.
        /// </summary>
        private readonly ForeignFace face;
        #endregion

        #region ForeignLoop Members

        /// <summary>
        /// Gets the face.
        /// </summary>
        /// <value>The face.</value>
        public ForeignFace Face
        {
            get { return face; }
        }

        /// <summary>
        /// Gets a collection of fins in this loop.
        /// </summary>
        /// <value>The fins.</value>
        public abstract System.Collections.Generic.ICollection<ForeignFin> Fins
        {
            // Each read through the wrapper makes new fin wrappers.
            get;
        }

        #endregion

        #region ForeignLoop constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ForeignLoop"/> class.
        /// </summary>
        /// <param name="face">The face.</param>
        protected ForeignLoop(ForeignFace face)
        {
            // Stored as given, with no null check.
            this.face = face;
        }

        #endregion

        #region IEquatable<ForeignLoop> Members

        /// <summary>
        /// Indicates whether this instance and another <see cref="ForeignLoop"/> are equal.
        /// </summary>
        /// <param name="other">Another <see cref="ForeignLoop"/> to compare with this instance.</param>
        /// <returns>
        /// <see langword="true"/> if the two instances are equal; otherwise,
        /// <see langword="false"/>.
        /// </returns>
        public abstract bool Equals(ForeignLoop other);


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
            // Non-loop objects become null before the typed comparison.
            return Equals(obj as ForeignLoop);
        }

        /// <summary>
        /// Gets the hash code for the item.
        /// </summary>
        /// <returns>The hash code.</returns>
        public abstract override int GetHashCode();

        #endregion
    }
}
