using System;

namespace DxWrapper
{
	/// <summary>
	/// A font the device draws text in (Device.CreateFont, Device.GetFont). It keeps the face and size it was made
	/// with, which Device.MeasureString measures by; the devices' fonts (D11.Font) derive from it and hold their
	/// native font.
	/// </summary>
	public unsafe class Font : IDisposable
	{
		internal Device m_device;
		internal void* m_ptNative;
		internal System.Drawing.Font m_face;

		internal Font(Device device, void* ptNative)
		{
			m_device = device;
			m_ptNative = ptNative;
		}

		internal Font(Device device, System.Drawing.Font face)
		{
			m_device = device;
			m_face = face;
		}

		~Font()
		{
			Dispose(false);
		}

		/// <summary>
		/// True once the font has no face left (disposed).
		/// </summary>
		public virtual bool IsDisposed => m_face == null;

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_face?.Dispose();
			}
			m_face = null;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
