using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using MELMEDEX.Meshing.FM.ModelKernel;

namespace OblaLio.FMKernel
{
    public partial class FMModel : IDisposable
    {
        // Fields
        private unsafe Model* m_model;
        private unsafe Mesh* m_mesh;

        /// <summary>
        /// Lets go of the native model and mesh: the handles are cleared, so a second dispose
        /// finds nothing to release.
        /// </summary>
        private unsafe void OnDispose()
        {
            this.m_mesh = null;
            this.m_model = null;
        }

        private void OnFinalize()
        {
        }

        #region Proper dispose logic
        /// <summary>
        /// Only an explicit dispose runs cleanup; the finalizer path does nothing to the native
        /// model or mesh.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.OnDispose();
            }
        }
        #endregion

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
