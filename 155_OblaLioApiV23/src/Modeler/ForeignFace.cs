using System;
using SC = OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Represents the base class for algorithm-specific faces.
    /// </summary>
    public abstract class ForeignFace : ForeignTopology, IEquatable<ForeignFace>
    {
        #region Fields
        /// <summary>
        /// The owning shell; the wrapper reaches the body through Shell, Lump and Body in turn.
        /// </summary>
        private readonly ForeignShell shell;
        #endregion

        #region ForeignFace Members

        /// <summary>
        /// Gets the shell.
        /// </summary>
        /// <value>The shell.</value>
        public ForeignShell Shell
        {
            get { return shell; }
        }

        /// <summary>
        /// Gets a collection of loops in this face.
        /// </summary>
        public abstract System.Collections.Generic.ICollection<ForeignLoop> Loops
        {
            // Each read through the wrapper makes new loop wrappers.
            get;
        }

        /// <summary>
        /// Gets the wrapped surface.
        /// </summary>
        public abstract SC.Surface Surface
        {
            // Unwrapped to the modeler's surface type by the wrapper.
            get;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ForeignFace"/> is reversed.
        /// </summary>
        /// <value><c>true</c> if reversed; otherwise, <c>false</c>.</value>
        public abstract bool IsReversed
        {
            // Passed straight to the modeler as the face orientation.
            get;
        }

        #endregion

        #region ForeignFace constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ForeignFace"/> class.
        /// </summary>
        /// <param name="shell">The shell.</param>
        protected ForeignFace(ForeignShell shell)
        {
            // Stored without a check; a null shell makes the wrapper's Body and Shell fail or
            // return null.
            this.shell = shell;
        }

        #endregion

        #region IEquatable<ForeignFace> Members

        /// <summary>
        /// Indicates whether this instance and another <see cref="ForeignFace"/> are equal.
        /// </summary>
        /// <param name="other">Another <see cref="ForeignFace"/> to compare with this instance.</param>
        /// <returns>
        /// <see langword="true"/> if the two instances are equal; otherwise,
        /// <see langword="false"/>.
        /// </returns>
        public abstract bool Equals(ForeignFace other);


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
            // Non-face objects become null before the typed Equals is called.
            return Equals(obj as ForeignFace);
        }

        /// <summary>
        /// Gets the hash code for the item.
        /// </summary>
        /// <returns>The hash code.</returns>
        public abstract override int GetHashCode();

        #endregion
    }
}
