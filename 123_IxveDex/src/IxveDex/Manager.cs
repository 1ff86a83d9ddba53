/*
 * Provides one process-wide Manager, created in the static constructor, carrying a ResourceManager
 * over the assembly's DxWrapper.Resources and a field for a WIC imaging factory pointer.
 * Dispose(true) runs DisposeManaged then DisposeUnmanaged, while the false path runs only
 * DisposeUnmanaged.
 */
using System;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DxWrapper
{
    public sealed class Manager : IDisposable
    {
        internal static Manager m_hInstance;
        internal ResourceManager m_resourceManager;
        internal unsafe IWICImagingFactory* m_ptWicFactory;

        private void DisposeManaged() {}
        private void DisposeUnmanaged() {}

        /// <summary>
        /// The module's one manager, made as the module loads; its resources are the compiled effects (the "programs"
        /// package Device.LoadShaders reads).
        /// </summary>
        static Manager()
        {
            // The static constructor runs once before the type is first used, so m_hInstance is
            // set before any code can read it.
            m_hInstance = new Manager { m_resourceManager = new ResourceManager("DxWrapper.Resources", typeof(Manager).Assembly) };
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                DisposeManaged();
                DisposeUnmanaged();
                return;
            }
            DisposeUnmanaged();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
