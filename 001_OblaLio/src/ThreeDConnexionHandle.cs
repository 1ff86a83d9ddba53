using System;

namespace OblaLio
{
	/// <summary>
	/// One window's connection to the 3D mouse driver: the driver's handle and whether the window
	/// takes the device's events. ThreeDConnexion keeps one a window and writes both fields together.
	/// </summary>
	internal struct ThreeDConnexionHandle
	{
		internal IntPtr m_handle;

		internal bool m_processEvent;
	}
}
