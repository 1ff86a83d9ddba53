/*
 * Wraps COM storage and stream objects so that their references are released through IDisposable,
 * with a finalizer as fallback. A StorageWrapper opens named streams for reading and returns each
 * as a StreamWrapper, which the caller disposes separately from the storage.
 */
using System;
using System.Runtime.InteropServices;
using Melviren.StructuredStorage;
using ComDefinedInterfacesLib;


namespace SyreNor.Utilities
{
	public class StreamWrapper : IDisposable
	{
		bool _disposed = false;
		public IAnsStream Stream { get; set; }

		public StreamWrapper(IAnsStream stream)
		{
			Stream = stream;
		}


		private void ReleaseUnmanagedResources()
		{
			// The _disposed flag means a repeated Dispose call does not release the COM object
			// again.
			if (!_disposed)
			{
				if (Stream != null)
				{
					Marshal.ReleaseComObject(Stream);
				}
				_disposed = true;
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			ReleaseUnmanagedResources();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~StreamWrapper()
		{
			Dispose(false);
		}
	}

	class StorageWrapper : IDisposable
	{
		readonly object _objectToIUnknown;
		readonly IAnsStorageEx _storage;
		bool _disposed;

		public StorageWrapper(Object objectForIUnknown)
		{
			_objectToIUnknown = objectForIUnknown;
			// The cast yields null when the object lacks IAnsStorageEx; OpenStreamForRead requires
			// it to be non-null.
			_storage = objectForIUnknown as IAnsStorageEx;
		}

		private void ReleaseUnmanagedResources()
		{
			if (!_disposed)
			{
				if (!IsNull)
				{
					// Releases the original object rather than the cast interface.
					Marshal.ReleaseComObject(_objectToIUnknown);
				}
				_disposed = true;
			}
		}
		
		public bool IsNull
		{
			get
			{
				return _objectToIUnknown == null;
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			ReleaseUnmanagedResources();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~StorageWrapper()
		{
			Dispose(false);
		}

		public StreamWrapper OpenStreamForRead(string streamName)
		{
			_storage.OpenStream(streamName, 2, out IAnsStream stream);
			return new StreamWrapper(stream);
		}
	}

	static class StorageHelper
	{
		static string GenerateUniqueTempFileName()
		{
			var tempPath = Environment.GetEnvironmentVariable("TEMP");
			var fileName = Guid.NewGuid().ToString();
			// Builds a path from a new GUID under the TEMP directory; no file is created.
			return System.IO.Path.Combine(tempPath, fileName);
		}
	}
}
