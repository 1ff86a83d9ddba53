using System;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Represents the base class for algorithm-specific lumps.
    /// </summary>
    public abstract class ForeignLump : ForeignObject, IEquatable<ForeignLump>
    {
        #region Fields
        /// <summary>
        /// The owning body, fixed at construction.
        /// </summary>
        private readonly ForeignBody body;
        #endregion

        #region ForeignLump Members

        /// <summary>
        /// Gets the body.
        /// </summary>
        /// <value>The body.</value>
        public ForeignBody Body
        {
            get { return body; }
        }

        /// <summary>
        /// Gets the collection of shells in this lump.
        /// </summary>
        /// <value>The shells.</value>
        public abstract System.Collections.Generic.ICollection<ForeignShell> Shells
        {
            // Each read through the wrapper makes new shell wrappers.
            get;
        }

        #endregion

        #region ForeignLump constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ForeignLump"/> class.
        /// </summary>
        /// <param name="body">The body.</param>
        protected ForeignLump(ForeignBody body)
        {
            // Stored as given, with no null check.
            this.body = body;
        }

        #endregion

        #region IEquatable<ForeignLump> Members

        /// <summary>
        /// Indicates whether this instance and another <see cref="ForeignLump"/> are equal.
        /// </summary>
        /// <param name="other">Another <see cref="ForeignLump"/> to compare with this instance.</param>
        /// <returns>
        /// <see langword="true"/> if the two instances are equal; otherwise,
        /// <see langword="false"/>.
        /// </returns>
        public abstract bool Equals(ForeignLump other);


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
            // Non-lump objects become null before the typed comparison.
            return Equals(obj as ForeignLump);
        }

        /// <summary>
        /// Gets the hash code for the item.
        /// </summary>
        /// <returns>The hash code.</returns>
        public abstract override int GetHashCode();

        #endregion
    }
}
