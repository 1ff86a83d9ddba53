using System;

using Melviren.StructuredStorage;
using IAnsStorageEx = Melviren.StructuredStorage.IMelvirenStorageEx;
using System.Runtime.InteropServices;

namespace SyreNor.Utilities
{
    /// <summary>
    /// Wrapper class for COM interface for proper unmanaged resource disposure
    /// </summary>
    internal class StorageWrapper : IDisposable
    {
        readonly object _objectToIUnknown;
        readonly IAnsStorageEx _storage;
        bool _disposed;

        /// <summary>
        /// Constructor for <see cref="SyreNor.Utilities.StorageWrapper"/>
        /// </summary>
        /// <param name="objectForIUnknown">COM interface pointer for load or save</param>
        public StorageWrapper(object objectForIUnknown)
        {
            _objectToIUnknown = objectForIUnknown;
            // _storage is null when the object does not implement IAnsStorageEx, but
            // _objectToIUnknown still keeps it and is what gets released.
            _storage = objectForIUnknown as IAnsStorageEx;
        }

        /// <summary>
        /// Unmanaged resource release
        /// </summary>
        private void ReleaseUnmanagedResources()
        {
            if (!_disposed)
            {
                // Checks the raw object rather than the cast, so an object that is not
                // IAnsStorageEx is still released.
                if (!IsNull)
                {
                    Marshal.ReleaseComObject(_objectToIUnknown);
                }
                _disposed = true;
            }
        }

        /// <summary>
        /// True only when the constructor received null; disposal does not change it.
        /// </summary>
        public bool IsNull
        {
            get { return (_objectToIUnknown == null); }
        }

        /// <summary>
        /// <see cref="System.IDisposable"/> resource release
        /// </summary>
        /// <param name="disposing"> Indicates if <see cref="SyreNor.Utilities.StorageWrapper.Dispose(bool)"/> has been deliberately called </param>
        protected virtual void Dispose(bool disposing)
        {
            ReleaseUnmanagedResources();
        }

        /// <summary>
        /// Disposure of the object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposure in case <see cref="SyreNor.Utilities.StorageWrapper.Dispose()"/> is not called by user
        /// </summary>
        ~StorageWrapper()
        {
            Dispose(false);
        }

        /// <summary>
        /// The returned wrapper owns the opened stream and needs its own Dispose call; disposing
        /// this storage wrapper releases only the storage object.
        /// </summary>
        public StreamWrapper OpenStreamForRead(string streamName)
        {
            _storage.OpenStream(streamName, 2, out var publicStream);
            return new StreamWrapper(publicStream);
        }


    }
}
