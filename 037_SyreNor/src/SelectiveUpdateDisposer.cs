using SyreNor;
using System;

namespace SyreNor
{
    /// <summary>
    /// Plugin interacts with SyreNor.Preferences object only through this dispoer.
    /// This dispoer object enforces that Preferences.IsSelectiveUpdate is set and reset correctly for every update operation.
    /// </summary>
    internal class SelectiveUpdateDisposer : IDisposable
    {

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="preferences"></param>
        public SelectiveUpdateDisposer(SyreNor.Preferences preferences)
        {
            _preferences = preferences;
            // The flag stays set for the lifetime of this object and is cleared only by Dispose,
            // so create it in a using block around one update operation.
            _preferences.IsSelectiveUpdate = true;
        }

        #endregion

        /// <summary>
        /// Called when using block exits
        /// </summary>
        public void Dispose()
        {
            // Clears unconditionally rather than restoring a prior value, so nested disposers end
            // selective update as soon as the inner one is disposed.
            _preferences.IsSelectiveUpdate = false;
        }


        #region Private Members

        private SyreNor.Preferences _preferences;

        #endregion
    }

}
