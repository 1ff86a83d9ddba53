using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// A cyclic dependency was encountered in the undo store.  The undo actions are corrupt.
    /// </summary>
    public class CyclicDependencyException : ApplicationException
    {
        /// <summary>
        /// An array copy is held here so the exception keeps the cycle as it was when thrown, even
        /// if the caller's collection later changes.
        /// </summary>
        private IDefinition[] cycle;

        /// <summary>
        /// Construct the exception.
        /// </summary>
        /// <param name="cycle">The list of definitions that form the cycle.</param>
        public CyclicDependencyException( ICollection<IDefinition> cycle )
            : base( "cyclic dependency" )
        {
            // The cycle is copied into an array at construction time.
            this.cycle = CollectionHelper.ToArray( cycle );
        }

        /// <summary>
        /// The list of definitions forming the cycle.
        /// </summary>
        public ICollection<IDefinition> Cycle
        {
            // A new read-only wrapper is returned on each access, so callers cannot modify the
            // stored cycle through it.
            get { return Array.AsReadOnly( cycle ); }
        }
    }
}
