/*
 * Manages static, per-window connections to a 3D input device through the native calls on Module1.
 * Create must run first: it initialises the driver and allocates m_handles, whose null state marks
 * "not initialised" and turns every other entry point into a no-op. Attach opens a connection for
 * a window, and GrabDevice and GiveDevice switch whether that window's messages reach subscribers.
 * ProcessEvent then forwards messages to subscribers, Detach closes one connection and Destroy
 * clears the table and terminates the driver.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OblaLio
{
	public class ThreeDConnexion : IDisposable
	{
		public static int WM_3DMOUSE;

		private static TOnThreeDConnexionEvent m_onThreeDConnexionEvent;

		private static ThreeDConnexionData m_data;

		/// <summary>
		/// Keyed by window handle. Each value holds the native connection and a flag telling
		/// ProcessEvent whether to forward that window's messages.
		/// </summary>
		private static Dictionary<IntPtr, ThreeDConnexionHandle> m_handles;

		private static double m_tFactor;

		private static double m_rFactor;

		public ThreeDConnexion()
		{
		}

		private void OnDispose()
		{
		}

		private void OnFinalize()
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Create()
		{
			SpwRetVal spwRetVal = Module1.SiInitialize();
			bool result;
			// Any nonzero status is a failure; m_handles then stays null, so later calls do
			// nothing.
			if (spwRetVal != 0)
			{
				Trace.WriteLine(string.Format("3DConnexion: SiInitialize failed ({0})", (int)spwRetVal));
				result = false;
			}
			else
			{
				ThreeDConnexion.m_handles = new Dictionary<IntPtr, ThreeDConnexionHandle>();
				Trace.WriteLine(string.Format("3DConnexion: Initialized"));
				result = true;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool GrabDevice(IntPtr hwnd, [MarshalAs(UnmanagedType.U1)] bool exclusive)
		{
			bool result = false;
			if (ThreeDConnexion.m_handles != null)
			{
				Trace.WriteLine(string.Format("3DConnexion: GrabDevice (0x{0:X})", hwnd.ToInt64()));
				ThreeDConnexionHandle threeDConnexionHandle = default(ThreeDConnexionHandle);
				// The entry is a struct copied out by TryGetValue, so changing the local would not
				// change the table.
				if (ThreeDConnexion.m_handles.TryGetValue(hwnd, out threeDConnexionHandle))
				{
					SpwRetVal spwRetVal = Module1.SiGrabDevice(threeDConnexionHandle.m_handle, exclusive ? 1 : 0);
					if (spwRetVal != 0)
					{
						Trace.WriteLine(string.Format("3DConnexion: SiGrabDevice failed ({0})", (int)spwRetVal));
					}
					else
					{
						ThreeDConnexionHandle threeDConnexionHandle2;
						threeDConnexionHandle2.m_handle = threeDConnexionHandle.m_handle;
						threeDConnexionHandle2.m_processEvent = true;
						// The entry is rebuilt and written back with the flag set, so ProcessEvent
						// starts forwarding for this window.
						ThreeDConnexion.m_handles[hwnd] = threeDConnexionHandle2;
						result = true;
					}
				}
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool GiveDevice(IntPtr hwnd)
		{
			bool result = false;
			if (ThreeDConnexion.m_handles != null)
			{
				Trace.WriteLine(string.Format("3DConnexion: GiveDevice (0x{0:X})", hwnd.ToInt64()));
				ThreeDConnexionHandle threeDConnexionHandle = default(ThreeDConnexionHandle);
				if (ThreeDConnexion.m_handles.TryGetValue(hwnd, out threeDConnexionHandle))
				{
					SpwRetVal spwRetVal = Module1.SiReleaseDevice(threeDConnexionHandle.m_handle);
					if (spwRetVal != 0)
					{
						Trace.WriteLine(string.Format("3DConnexion: SiReleaseDevice failed ({0})", (int)spwRetVal));
					}
					else
					{
						ThreeDConnexionHandle threeDConnexionHandle2;
						threeDConnexionHandle2.m_handle = threeDConnexionHandle.m_handle;
						threeDConnexionHandle2.m_processEvent = false;
						ThreeDConnexion.m_handles[hwnd] = threeDConnexionHandle2;
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Opens a device connection for the window under the application's name and records it,
		/// not yet taking events (GrabDevice does that). Does nothing when the driver is not
		/// initialised or the window already has an entry; a failed open is only traced.
		/// </summary>
		public static void Attach(IntPtr hwnd, string appName)
		{
			// ContainsKey makes a second Attach for the same window a no-op, so an open connection
			// is never overwritten.
			if (ThreeDConnexion.m_handles != null && !ThreeDConnexion.m_handles.ContainsKey(hwnd))
			{
				Trace.WriteLine(string.Format("3DConnexion: Attach 0x{0:X} ({1})", hwnd.ToInt64(), appName));
				IntPtr handle = Module1.SiOpen(appName, hwnd);
				if (handle == IntPtr.Zero)
				{
					Trace.WriteLine("3DConnexion: SiOpen failed");
					return;
				}
				ThreeDConnexionHandle threeDConnexionHandle;
				threeDConnexionHandle.m_handle = handle;
				threeDConnexionHandle.m_processEvent = false;
				ThreeDConnexion.m_handles[hwnd] = threeDConnexionHandle;
			}
		}

		/// <summary>
		/// Unknown windows and an uninitialised state are ignored.
		/// </summary>
		public unsafe static void Detach(IntPtr hwnd)
		{
			if (ThreeDConnexion.m_handles != null)
			{
				Trace.WriteLine(string.Format("3DConnexion: Try detach 0x{0:X} ({1})", hwnd.ToInt64(), ThreeDConnexion.m_handles.Count));
				ThreeDConnexionHandle threeDConnexionHandle = default(ThreeDConnexionHandle);
				if (ThreeDConnexion.m_handles.TryGetValue(hwnd, out threeDConnexionHandle))
				{
					SpwRetVal spwRetVal = Module1.SiClose(threeDConnexionHandle.m_handle);
					if (spwRetVal != 0)
					{
						Trace.WriteLine(string.Format("3DConnexion: SiClose failed ({0})", (int)spwRetVal));
					}
					// Removed even when the close fails, so the window can be attached again
					// later.
					ThreeDConnexion.m_handles.Remove(hwnd);
				}
			}
		}

		/// <summary>
		/// Handles a WM_3DMOUSE message sent to the window: when the window holds the device, the
		/// event is handed to the OnThreeDConnexionEvent handlers. The message counts as handled
		/// (zero) either way.
		/// </summary>
		public static IntPtr ProcessEvent(IntPtr hwnd, IntPtr wParam, IntPtr lParam)
		{
			ThreeDConnexionHandle threeDConnexionHandle;
			// All three conditions must hold: initialised, attached, and currently grabbed.
			if (ThreeDConnexion.m_handles != null && ThreeDConnexion.m_handles.TryGetValue(hwnd, out threeDConnexionHandle) && threeDConnexionHandle.m_processEvent)
			{
				ThreeDConnexion.raise_OnThreeDConnexionEvent(ref ThreeDConnexion.m_data);
			}
			return IntPtr.Zero;
		}

		public static void Destroy()
		{
			// The null check makes a repeated Destroy harmless, and clearing the table first turns
			// every later call into a no-op until Create runs again.
			if (ThreeDConnexion.m_handles != null)
			{
				ThreeDConnexion.m_handles = null;
				Module1.SiTerminate();
				Trace.WriteLine(string.Format("3DConnexion: Terminated"));
			}
		}

		public static event TOnThreeDConnexionEvent OnThreeDConnexionEvent
		{
			// Synchronized on a static accessor locks on the type, so concurrent subscribers
			// cannot lose each other's combine or remove.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				ThreeDConnexion.m_onThreeDConnexionEvent = (TOnThreeDConnexionEvent)Delegate.Combine(ThreeDConnexion.m_onThreeDConnexionEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				ThreeDConnexion.m_onThreeDConnexionEvent = (TOnThreeDConnexionEvent)Delegate.Remove(ThreeDConnexion.m_onThreeDConnexionEvent, value);
			}
		}

		protected static void raise_OnThreeDConnexionEvent(ref ThreeDConnexionData value0)
		{
			// Copying the delegate to a local means a handler removed between the null check and
			// the call cannot cause a null invocation.
			TOnThreeDConnexionEvent onThreeDConnexionEvent = ThreeDConnexion.m_onThreeDConnexionEvent;
			if (onThreeDConnexionEvent != null)
			{
				// Passed by reference, so handlers share the single static data record rather than
				// copies.
				onThreeDConnexionEvent(ref value0);
			}
		}

		private static void SbZeroEvent()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			// Calls the virtual overload with true and then suppresses finalisation for this
			// instance.
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
