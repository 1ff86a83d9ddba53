using System;

namespace OblaLio
{
    internal partial class MelmedexModelingModule
    {
        /// <summary>
        /// Raised when the Melmedex geometry model is modified: the model manager's own event
        /// (CyroTra.SignalModelModified raises it), which this module hands on to its listeners.
        /// </summary>
        public static event EventHandler GeometryModelChanged
        {
            add { global::OblaLio.CyroTra.CyroTra.GeometryModelChanged += value; }
            remove { global::OblaLio.CyroTra.CyroTra.GeometryModelChanged -= value; }
        }
    }
}
