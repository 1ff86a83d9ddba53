using System;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Represents the base class for algorithm-specific fins.
    /// </summary>
    public abstract class ForeignFin : ForeignObject, IEquatable<ForeignFin>
    {
        #region Fields
        /// <summary>
        /// The owning loop; the wrapper reaches the face, shell, lump and body from it.
        /// </summary>
        private readonly ForeignLoop loop;
        #endregion

        #region ForeignFin Members

        /// <summary>
        /// Gets the loop.
        /// </summary>
        /// <value>The loop.</value>
        public ForeignLoop Loop
        {
            get { return loop; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is reversed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is reversed; otherwise, <c>false</c>.
        /// </value>
        public abstract bool IsReversed
        {
            // Passed straight to the modeler through the wrapper.
            get;
        }

        /// <summary>
        /// Gets this instance's edge.
        /// </summary>
        public abstract ForeignEdge Edge
        {
            // The edge this fin uses; the wrapper wraps it on each read and returns null when it
            // is null.
            get;
        }

        #endregion

        #region ForeignFin constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ForeignFin"/> class.
        /// </summary>
        /// <param name="loop">The loop.</param>
        protected ForeignFin(ForeignLoop loop)
        {
            // Stored as given; a null loop breaks the wrapper's Body, Face and Loop lookups.
            this.loop = loop;
        }

        #endregion

        #region IEquatable<ForeignFin> Members

        /// <summary>
        /// Indicates whether this instance and another <see cref="ForeignFin"/> are equal.
        /// </summary>
        /// <param name="other">Another <see cref="ForeignFin"/> to compare with this instance.</param>
        /// <returns>
        /// <see langword="true"/> if the two instances are equal; otherwise,
        /// <see langword="false"/>.
        /// </returns>
        public abstract bool Equals(ForeignFin other);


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
            // Typed Equals gets null for any object that is not a fin.
            return Equals(obj as ForeignFin);
        }

        /// <summary>
        /// Gets the hash code for the item.
        /// </summary>
        /// <returns>The hash code.</returns>
        public abstract override int GetHashCode();

        #endregion
    }
}
