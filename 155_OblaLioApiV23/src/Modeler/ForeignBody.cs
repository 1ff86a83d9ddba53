using System;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Represents the base class for algorithm-specific bodies.
    /// </summary>
    public abstract class ForeignBody : ForeignTopology, IEquatable<ForeignBody>
    {
        /// <summary>
        /// Gets the collection of lumps in this body.
        /// </summary>
        public abstract System.Collections.Generic.ICollection<ForeignLump> Lumps
        {
            // Implementers supply the lumps; the wrapper turns each one into a modeler lump every
            // time this is read.
            get;
        }

        #region IEquatable<ForeignBody> Members

        /// <summary>
        /// Indicates whether this instance and another <see cref="ForeignBody"/> are equal.
        /// </summary>
        /// <param name="other">Another <see cref="ForeignBody"/> to compare with this instance.</param>
        /// <returns>
        /// <see langword="true"/> if the two instances are equal; otherwise,
        /// <see langword="false"/>.
        /// </returns>
        public abstract bool Equals(ForeignBody other);


        #endregion

        #region IEquatable Members

        /// <summary>
        /// Gets the hash code for the item.
        /// </summary>
        /// <returns>The hash code.</returns>
        public abstract override int GetHashCode();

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
            // A null or non-body object reaches the typed Equals as null, so implementers must
            // return false for null.
            return Equals(obj as ForeignBody);
        }

        #endregion
    }
}
