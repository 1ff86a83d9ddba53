using System;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Represents the base class for algorithm-specific shells.
    /// </summary>
    public abstract class ForeignShell : ForeignObject, IEquatable<ForeignShell>
    {
        #region Fields
        /// <summary>
        /// The owning lump, fixed at construction.
        /// </summary>
        private readonly ForeignLump lump;
        #endregion

        #region ForeignShell Members

        /// <summary>
        /// Gets the lump.
        /// </summary>
        /// <value>The lump.</value>
        public ForeignLump Lump
        {
            get { return lump; }
        }

        /// <summary>
        /// Gets the collection of faces in this shell.
        /// </summary>
        /// <value>The faces.</value>
        public abstract System.Collections.Generic.ICollection<ForeignFace> Faces
        {
            // The body wrapper's Faces property collects these across all shells.
            get;
        }

        #endregion

        #region ForeignShell constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ForeignShell"/> class.
        /// </summary>
        /// <param name="lump">The lump.</param>
        protected ForeignShell(ForeignLump lump)
        {
            // Stored as given, with no null check.
            this.lump = lump;
        }

        #endregion

        #region IEquatable<ForeignShell> Members

        /// <summary>
        /// Indicates whether this instance and another <see cref="ForeignShell"/> are equal.
        /// </summary>
        /// <param name="other">Another <see cref="ForeignShell"/> to compare with this instance.</param>
        /// <returns>
        /// <see langword="true"/> if the two instances are equal; otherwise,
        /// <see langword="false"/>.
        /// </returns>
        public abstract bool Equals(ForeignShell other);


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
            // Non-shell objects become null before the typed comparison.
            return Equals(obj as ForeignShell);
        }

        /// <summary>
        /// Gets the hash code for the item.
        /// </summary>
        /// <returns>The hash code.</returns>
        public abstract override int GetHashCode();

        #endregion
    }
}
