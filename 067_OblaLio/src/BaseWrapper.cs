using System;

namespace OblaLio
{
    /// <summary>
    /// Base class for wrappers for definitions (or definition trees).
    /// The wrappers are used to enforce lifetimes during import/export.
    /// </summary>
    [Serializable]
    public class BaseWrapper : Disposable
    {
        /// <summary>
        /// Used for debugging only; stays null when the parameterless constructor is used.
        /// </summary>
        private readonly string name;

        /// <summary>
        /// Default construction necessary for serialization of derived classes.
        /// </summary>
        protected BaseWrapper()
        {
        }

        /// <summary>
        /// Construction with an optional name for debugging.
        /// </summary>
        protected BaseWrapper(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Name used for debugging.
        /// </summary>
        public string Name => this.name;
    }
}
