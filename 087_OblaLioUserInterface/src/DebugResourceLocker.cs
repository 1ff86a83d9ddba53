/*
 * In DEBUG builds only, starts a background thread that waits, acquires a disposable lock from a
 * delegate, holds it for a set time and releases it, so contention on that lock can be provoked on
 * purpose.
 */
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Diagnostics;
using System.Threading;

namespace OblaLio.UserInterface
{
	public class DebugResourceLocker
	{
		private readonly GetValue<IDisposable> getDisposable;

		private readonly int initialDelayInMs;

		private readonly int holdTimeInMs;

		/// <summary>
		/// Returns null when no modeler exists; Work tolerates that, because using accepts a null
		/// resource.
		/// </summary>
		public static IDisposable GetModelerLock()
		{
			IModeler modeler = DefaultModeler.Modeler;
			if (modeler == null)
			{
				return null;
			}
			ILockableUndoable lockable = modeler;
			return lockable.Lock();
		}

		[Conditional("DEBUG")]
		public static void LockInBackgroundThread(object padlock, int initialDelayInMs, int holdTimeInMs)
		{
		}

		[Conditional("DEBUG")]
		public static void LockInBackgroundThread(GetValue<IDisposable> getDisposable, int initialDelayInMs, int holdTimeInMs)
		{
			if (getDisposable != null)
			{
				// A negative delay is clamped to zero, while a negative hold time starts no thread
				// at all.
				if (initialDelayInMs < 0)
				{
					initialDelayInMs = 0;
				}
				if (holdTimeInMs >= 0)
				{
					Thread thread = new Thread(new DebugResourceLocker(getDisposable, initialDelayInMs, holdTimeInMs).Work);
					// The thread is made a background thread so it never keeps the process alive.
					thread.IsBackground = true;
					thread.Name = "Debug Locker Thread";
					thread.Priority = ThreadPriority.AboveNormal;
					thread.Start();
				}
			}
		}

		private DebugResourceLocker(GetValue<IDisposable> getDisposable, int initialDelayInMs, int holdTimeInMs)
		{
			this.getDisposable = getDisposable;
			this.initialDelayInMs = initialDelayInMs;
			this.holdTimeInMs = holdTimeInMs;
		}

		private void Work()
		{
			Thread.Sleep(initialDelayInMs);
			using (getDisposable())
			{
				Thread.Sleep(holdTimeInMs);
			}
		}
	}
}
