/*
 * Holds a lump of a foreign topology: a mutable collection of shells plus a link to its owning
 * body, with reference equality. The body-taking constructor only stores the link; it does not add
 * the lump to that body's Lumps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// This helper needs to get topological levels directly, for example
    /// face and not from shell like shell.Faces[faceIndex]
    /// </summary>
    public class ForeignLump : IForeignLump, IEquatable<IForeignLump>
    {
        private ICollection<IForeignShell> shells;
        private IForeignBody body;

        #region IForeignLump Members

        public ForeignLump()
        {
            shells = new List<IForeignShell>();
            body = null;
        }
        public ForeignLump(IForeignBody foreignBody)
        {
            shells = new List<IForeignShell>();
            body = foreignBody;
        }

        /// <summary>
        /// The setter replaces the whole collection and accepts null, which ForeignBody.Faces does
        /// not check for when it walks a lump's shells.
        /// </summary>
        public ICollection<IForeignShell> Shells
        {
            get { return shells; }
            set { shells = value; }
        }

        public IForeignBody Body
        {
            get { return body; }
            set { body = value; }
        }

        #endregion

        #region IEquatable<IForeignLump> Members

        /// <summary>
        /// Equality is reference identity, so two lumps holding the same shells are unequal.
        /// </summary>
        public bool Equals(IForeignLump other)
        {
            return this == other;
        }

        #endregion
    }
}
