#region Using directives

using System;
using System.Collections.Generic;
using System.Threading;
using OblaLio.Collections;
using OblaLio.Win32;

#endregion

namespace OblaLio
{
	public class AnimatorEventArgs<T> : EventArgs
	{
		private T startValue;
		private T endValue;
		private double ratio;
		private bool done;

		public readonly bool RedrawNow;

		public AnimatorEventArgs(T startValue, T endValue, double ratio)
		{
			this.startValue = startValue;
			this.endValue = endValue;
			this.ratio = ratio;
		}

		public AnimatorEventArgs(T startValue, T endValue, double ratio, bool redrawNow)
			: this(startValue, endValue, ratio)
		{
			RedrawNow = redrawNow;
		}

		public T StartValue
		{
			get { return startValue; }
			set { startValue = value; }
		}

		public T EndValue
		{
			get { return endValue; }
			set { endValue = value; }
		}

		public double Ratio
		{
			get { return ratio; }
			set { ratio = value; }
		}

		public bool Done
		{
			get { return done; }
			set { done = value; }
		}
	}

	public abstract class Animator
	{
		public static WindowsMessageEventHandler OnWindowsMessage;

		protected readonly AutoResetEvent autoEvent;

		private bool isAnimating;

		protected Animator()
		{
			autoEvent = new AutoResetEvent(false);
		}

		public void Stop()
		{
			IsAnimating = false;
			autoEvent.Set();
		}

		public bool IsAnimating
		{
			get { return isAnimating; }
			set { isAnimating = value; }
		}

		// This method can be used to freeze all animations in an app.
		// See also: TryStopAll for an alternate method
		public static void StopAll()
		{
			TryStopAll(-1);
		}

		// This method can be used benignly to try freezing all animations in an app to prepare for
		// garbage collection, etc.
		// Returns true if successful, otherwise a timeout occurred getting the thread lock, or
		// other exceptions occurred.
		public static bool TryStopAll(int timeoutInMs)
		{
			return AnimateWorker.Instance.TryStopAll(timeoutInMs);
		}

		public static void DisposeWorker()
		{
			AnimateWorker.Instance.Dispose();
		}

		public class OnWindowsMessageEventArgs
		{
			public readonly UnsafeNativeMethods.Message Message;
			public bool JumpToEnd;

			public OnWindowsMessageEventArgs(UnsafeNativeMethods.Message msg)
			{
				Message = msg;
			}
		}

		protected class AnimateWorker : IDisposable
		{
			protected class AnimateInfo
			{
				private readonly Animator caller;
				private EventHandler animateEventHander;
				private readonly int stepInterval;
				private int tickCount;

				public AnimateInfo(Animator caller, int stepInterval, EventHandler animateEventHander)
				{
					this.caller = caller;
					this.stepInterval = stepInterval;
					this.animateEventHander = animateEventHander;
				}

				public EventHandler AnimateEventHander
				{
					get { return animateEventHander; }
					set { animateEventHander = value; }
				}

				internal Animator Caller
				{
					get { return caller; }
				}

				internal int StepInterval
				{
					get { return stepInterval; }
				}

				internal int TickCount
				{
					get { return tickCount; }
					set { tickCount = value; }
				}

				protected void OnAnimate(EventArgs eventArgs)
				{
					if (animateEventHander != null)
						animateEventHander(caller, eventArgs);
				}

				public void Animate()
				{
					OnAnimate(EventArgs.Empty);
				}
			}

			private Thread animateThread;
			private List<AnimateInfo> animateInfoList;
			private readonly ReaderWriterLock readerWriterLock;
			private volatile bool isDisposed;

			private readonly int tickInterval = 10;

			private AnimateWorker()
			{
				readerWriterLock = new ReaderWriterLock();
			}

            ~AnimateWorker()
            {
                Dispose();
            }

			public static AnimateWorker Instance
			{
				get { return Singleton<AnimateWorker>.Instance; }
			}

			private ReaderWriterLock ReaderWriterLock
			{
				get { return readerWriterLock; }
			}

			private List<AnimateInfo> AnimateInfoList
			{
				get { return animateInfoList; }
			}

			[ThreadStatic]
			private static int threadWriterLockWaitCount;

			public int ThreadWriterLockWaitCount
			{
				get { return threadWriterLockWaitCount; }
			}

			public int TickInterval
			{
				get { return tickInterval; }
			}

			public void Start<T>(Animator<T> caller, int stepInterval, EventHandler animateHandler)
			{
				for (; ; )
				{
					if (caller == null)
						return;

					AnimateInfo animateInfo;

					lock (caller)
					{
						animateInfo = new AnimateInfo(caller, stepInterval, animateHandler);
					}

					// Any earlier registration for the same caller and handler is removed first,
					// so one animator ticks at most once per worker pass.
					Stop(caller, animateHandler);

					// A thread already holding the reader lock, such as a step handler running on
					// the worker, must upgrade rather than acquire, or it would wait on itself.
					var currentLockHeld = readerWriterLock.IsReaderLockHeld;
					var cookie = new LockCookie();
					// threadWriterLockWaitCount is thread-static and counts this thread's pending
					// writer-lock waits.
					threadWriterLockWaitCount += 1;
					try
					{
						if (currentLockHeld)
							cookie = ThreadHelper.ReaderWriterLock.UpgradeToWriterLock(readerWriterLock, -1);
						else
							ThreadHelper.ReaderWriterLock.AcquireWriterLock(readerWriterLock, -1);
					}
					finally
					{
						threadWriterLockWaitCount -= 1;
					}

					try
					{
						if (animateInfoList == null)
							animateInfoList = new List<AnimateInfo>();

						animateInfoList.Add(animateInfo);

						// initialize thread, one per worker
						if (animateThread == null)
						{
							animateThread = new Thread(AnimateThread);
							animateThread.Name = typeof(AnimateWorker).Name;

							animateThread.IsBackground = true;
							animateThread.Start();
						}
					}
					finally
					{
						// Releasing must match how the lock was taken: downgrade after an upgrade,
						// otherwise release.
						if (currentLockHeld)
							readerWriterLock.DowngradeFromWriterLock(ref cookie);
						else
							readerWriterLock.ReleaseWriterLock();
					}
					break;
				}
			}

			public void Stop(object caller, EventHandler animateHandler)
			{
				for (; ; )
				{
					// If no animation was ever started the list is null and there is nothing to
					// remove.
					if (caller == null || animateInfoList == null)
						return;

					var currentLockHeld = readerWriterLock.IsReaderLockHeld;
					var cookie = new LockCookie();
					threadWriterLockWaitCount += 1;
					try
					{
						if (currentLockHeld)
							cookie = ThreadHelper.ReaderWriterLock.UpgradeToWriterLock(readerWriterLock, -1);
						else
							ThreadHelper.ReaderWriterLock.AcquireWriterLock(readerWriterLock, -1);
					}
					finally
					{
						threadWriterLockWaitCount -= 1;
					}

					try
					{
						for (int i = 0; i < animateInfoList.Count; i++)
						{
							AnimateInfo animateInfo = animateInfoList[i];
							// Only the first entry for this caller is examined; the loop ends
							// there whether or not the handler matches.
							if (caller == animateInfo.Caller)
							{
								// Handlers are matched by reference or Equals, since AnimateTick
								// yields a new delegate on each use.
								if (animateHandler == animateInfo.AnimateEventHander ||
								    (animateHandler != null && animateHandler.Equals(animateInfo.AnimateEventHander)))
								{
									animateInfoList.Remove(animateInfo);
								}
								break;
							}
						}
					}
					finally
					{
						if (currentLockHeld)
							readerWriterLock.DowngradeFromWriterLock(ref cookie);
						else
							readerWriterLock.ReleaseWriterLock();
					}
					break;
				}
			}

			// This method stops animations from one app context only- may only be
			// used in the context of that particular app.
			public bool TryStopAll(int timeoutInMs)
			{
				 
				for (; ; )
				{
					try
					{
						var currentLockHeld = readerWriterLock.IsReaderLockHeld;
						var cookie = new LockCookie();
						threadWriterLockWaitCount += 1;
						try
						{
							if (currentLockHeld)
								cookie = ThreadHelper.ReaderWriterLock.UpgradeToWriterLock(readerWriterLock, timeoutInMs);
							else
								ThreadHelper.ReaderWriterLock.AcquireWriterLock(readerWriterLock, timeoutInMs);
						}
						finally
						{
							threadWriterLockWaitCount -= 1;
						}

						try
						{
							if (animateInfoList != null)
							{
								// If we send Stop signals in the wrong order, some things may be left
								// running needlessly- Animator<T>.Stop could stop a different Animator
								// if the order in animateInfoList has changed since we last looked at it.
								// So we make a duplicate copy of the list, then clear out the list.
								// Severe exceptions would require either a good retry mechanism or symmetric
								// control over adding to or removing from the list, so we use try-catch instead.
								foreach (AnimateInfo animateInfo in animateInfoList.Copy())
								{
									try
									{
										animateInfo.Caller.Stop();
									}
									catch (Exception)
									{
										// A failure to stop one Animator must not halt the
										// remaining attempts to stop the other Animators.
									}
								}
								// clear out the animation list
								animateInfoList = new List<AnimateInfo>();
							}
						}
						finally
						{
							if (currentLockHeld)
								readerWriterLock.DowngradeFromWriterLock(ref cookie);
							else
								readerWriterLock.ReleaseWriterLock();
						}
					}
					catch (Exception)
					{	// Possible exceptions would include ApplicationException from a timeout.
						// A lock timeout, or any other failure before or after the stop attempts,
						// reports false.
						return false;
					}
					return true;
				}
			}

			private static void AnimateThread()
			{
				for (; ; )
				{
					// The worker is a process-wide singleton, so one thread ticks every registered
					// animation.
					AnimateWorker animateWorker = Instance;
					int tickInterval = animateWorker.TickInterval;

					// Dispose only sets the flag; the thread ends after finishing its current pass
					// and sleep.
					while (!animateWorker.isDisposed)
					{
						// The reader lock lets step handlers on this thread start or stop
						// animations by upgrading, while other threads' changes wait for the pass
						// to finish.
						ThreadHelper.ReaderWriterLock.AcquireReaderLock(animateWorker.ReaderWriterLock, -1);
						try
						{
							if (animateWorker.AnimateInfoList != null)
							{
								for (int i = 0; i < animateWorker.AnimateInfoList.Count; i++)
								{
									AnimateInfo animateInfo = animateWorker.AnimateInfoList[i];

									// Steps are counted in worker ticks of tickInterval ms; e.g. a
									// 35 ms stepInterval with a 10 ms tick gives delay 3, so
									// Animate fires every third tick, about every 30 ms. An
									// interval below one tick gives delay 0 and fires on every
									// tick.
									int delay = (animateInfo.StepInterval / tickInterval);
									// TickCount 0 marks a due step, so a newly added entry fires
									// on its first tick after registration.
									if (animateInfo.TickCount == 0)
									{
										animateInfo.Animate();
									}
									animateInfo.TickCount++;

									if (animateInfo.TickCount >= delay)
										animateInfo.TickCount = 0;
								}
							}
						}
						finally
						{
							animateWorker.ReaderWriterLock.ReleaseReaderLock();
						}

						// The sleep is taken after each pass, so step timing stretches by however
						// long the handlers take.
						Thread.Sleep(tickInterval);
					}
					break;
				}
			}

			public void Dispose()
			{
				if (isDisposed)
					return;

				// The worker thread is not joined; clearing the field means a later Start on this
				// instance creates a new thread even though the loop there ends at once.
				isDisposed = true;
				animateThread = null;
			}
		}

		public delegate void WindowsMessageEventHandler(object sender, OnWindowsMessageEventArgs e);
	}

	public partial class Animator<T> : Animator
	{
		private const int WM_CHAR = 0x0102;
		private const int WM_MOUSEFIRST = 0x0200;
		private const int WM_MOUSELAST = 0x020A;

		private readonly T startValue;
		private readonly T endValue;
		private readonly int numberSteps;
		private readonly int stepInterval;
		private int step;
		private AnimatorRatioType ratioType;
		private readonly bool wait;
		private readonly bool skipToEnd;
		private object tag;
		private AnimatorInvokeType invokeType;
		private readonly System.Windows.Forms.Form mainForm;

		private IntPtr KUP_hWnd;
		private IntPtr KUP_wParam;
		private IntPtr KUP_lParam;

		public Animator(T startValue, T endValue, int numberSteps, int stepInterval, bool wait)
			: this(startValue, endValue, numberSteps, stepInterval, wait, false)
		{
		}

		/// <summary>
		/// Steps from startValue to endValue in numberSteps steps, one each stepInterval
		/// milliseconds; wait makes Animate return only when done, and skipToEnd raises only the
		/// final step. Steps reach the main form's thread as InvokeType says.
		/// </summary>
		public Animator(T startValue, T endValue, int numberSteps, int stepInterval, bool wait, bool skipToEnd)
		{
			this.startValue = startValue;
			this.endValue = endValue;
			this.numberSteps = numberSteps;
			this.stepInterval = stepInterval;
			this.wait = wait;
			this.skipToEnd = skipToEnd;
			this.mainForm = ApplicationHelper.Instance.MainForm;
		}

		public delegate void AnimatorEventHandler(object sender, AnimatorEventArgs<T> e);
		public event AnimatorEventHandler Step;

		protected virtual void OnStep(AnimatorEventArgs<T> e)
		{
			if (!IsAnimating)
				return;

			// Stop is called before Step is raised, so the final step still reaches handlers but
			// IsAnimating is already false, and the next tick removes the timer.
			if (step >= numberSteps)
				Stop();

			if (Step != null)
				Step(this, e);

			step++;
		}

		// Raised once per step from the animation worker thread.
		public void AnimateTick(object sender, EventArgs e)
		{
			for (; ; )
			{
				if (!IsAnimating)
				{
					// Reached on the tick after the last step, which unregisters this handler from
					// the worker.
					StopTimer();
					return;
				}

				switch (InvokeType)
				{
					case AnimatorInvokeType.BeginInvoke:
						// Check that the underlying window for mainForm still exists.
						// An exception will otherwise be thrown right away if this is
						// called after destruction.
						if (!this.mainForm.IsDisposed && !this.mainForm.Disposing && this.mainForm.IsHandleCreated)
						{
							// Dispatch the OnStep command to the UI thread, avoiding
							// an immediate deadlock if used within that thread.
							var updDelegate = (System.Windows.Forms.MethodInvoker)delegate()
							{
								OnStep(new AnimatorEventArgs<T>(startValue, endValue, Ratio));
							};
							this.mainForm.BeginInvoke(updDelegate);
						}
						break;
					case AnimatorInvokeType.Invoke:
						// Check that the underlying window for mainForm still exists.
						// An exception will otherwise be thrown right away if this is
						// called after disposal.
						if (!this.mainForm.IsDisposed && !this.mainForm.Disposing && this.mainForm.IsHandleCreated)
						{
							// Dispatch the OnStep command to the UI thread, avoiding
							// immediate multithreading artifacts/crashes.
							var updDelegate = (System.Windows.Forms.MethodInvoker)delegate()
							{
								OnStep(new AnimatorEventArgs<T>(startValue, endValue, Ratio));
							};
							// Invoke blocks the worker thread, while it holds the reader lock,
							// until the UI thread runs the step, so all other animations wait on
							// it.
							this.mainForm.Invoke(updDelegate);
						}
						break;
					case AnimatorInvokeType.Direct:
						OnStep(new AnimatorEventArgs<T>(startValue, endValue, Ratio));
						break;
				}
				// A step may have stopped the animation; only the Direct path has already run it
				// at this point, since BeginInvoke runs later on the UI thread.
				if (!IsAnimating)
					StopTimer();
				
				break;
			}
		}

		public AnimatorInvokeType InvokeType
		{
			get { return invokeType; }
			set { invokeType = value; }
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public static int TickInterval
		{
			get { return AnimateWorker.Instance.TickInterval; }
		}

		public int CurrentStep
		{
			get { return step; }
			set { step = value; }
		}

		public double Ratio
		{
			get
			{
				for (;;)
				{
					switch (ratioType)
					{
						case AnimatorRatioType.SoftLanding:
							// SoftLanding eases out quadratically; with numberSteps 10, step 1
							// gives 1 - 81/100 = 0.19, step 5 gives 0.75, step 10 gives 1.0.
							return 1.0 - (Math.Pow(numberSteps - step, 2) / (numberSteps * numberSteps));
						case AnimatorRatioType.HardLanding:
							// HardLanding eases along a quarter sine; with numberSteps 10, step 5
							// gives 1 - sin(pi/4), about 0.29, and step 10 gives 1.0.
							return 1.0 - Math.Sin((Math.PI * (numberSteps - step) * .5) / numberSteps);
						case AnimatorRatioType.Linear:
							return (double)step / numberSteps;
					}

					// Any other ratio type yields 0.0 on every step.
					return 0.0;
				}
			}
		}

		public AnimatorRatioType RatioType
		{
			get { return ratioType; }
			set { ratioType = value; }
		}

		public void Animate()
		{
			for (; ; )
			{
				if (IsAnimating)
					return;

				IsAnimating = true;

				// When skipping, disabled animation, or a journal replay without cosmetic replay,
				// only the final step is raised and no timer is registered.
				if (skipToEnd || (!UserSettings.Default.Animation) || (ApplicationHelper.IsJournalRunning && !Options.Default.JournalCosmeticReplay))
				{
					JumpToEnd(false);
				}
				else
				{
					// Reset must come before the first step, because a Stop from a step handler
					// sets the event and the wait loop below must see that signal.
					autoEvent.Reset();

					// Steps run from 1 to numberSteps; OnStep advances step after each raise.
					step = 1;
					OnStep(new AnimatorEventArgs<T>(startValue, endValue, Ratio));
					StartTimer();
					if (wait)
					{
						// WaitOne with a zero timeout only polls, so this loop spins while pumping
						// messages until Stop sets the event.
						while (!autoEvent.WaitOne(0, false))
						{
							// This section dispatches window messages and processes
							// any registered handlers at the same time. Ordinarily one might
							// just use Application.DoEvents in this section, but we cannot
							// use that since we are not necessarily on an Application main thread.

							// Note that this whole 'Animate' method is a candidate for the main thread,
							// which is what WinForms uses when 'BeginInvoke' is called (i.e. 'AnimatorInvokeType.BeginInvoke').
							// So it is assumed that the main thread is not blocked by this animation.

							// peek for any messages; if there are any, handle the message
							UnsafeNativeMethods.Message msg;
							if (UnsafeNativeMethods.PeekMessage(out msg, IntPtr.Zero, 0x0000, 0x0000, UnsafeNativeMethods.PeekMessageFlags.Remove))
							{
								// if messages are allowed, pass them along for OnWindowsMessage handling
								if (OnWindowsMessage != null)
								{
									var owmEventArgs = new OnWindowsMessageEventArgs(msg);
									// Handlers run before any filtering, so they see keyboard and
									// mouse messages that are then discarded.
									OnWindowsMessage(this, owmEventArgs);

									// if the event handler asks to finish, stop the animation and exit
									if (owmEventArgs.JumpToEnd)
									{
										JumpToEnd(true);
										// The message that asked to finish is still dispatched so
										// it reaches its window once the animation has ended.
										TranslateAndDispatch(ref msg);
										return;
									}
								}

								switch (msg.msg)
								{
									case (int)UnsafeNativeMethods.WindowsMessages.WM_KEYDOWN:
									case WM_CHAR:
									case (int)UnsafeNativeMethods.WindowsMessages.WM_SYSKEYDOWN:
									case (int)UnsafeNativeMethods.WindowsMessages.WM_SYSKEYUP:
										// keyboard input is discarded while the animation runs
										continue;
									case (int)UnsafeNativeMethods.WindowsMessages.WM_KEYUP:
										// store key-up events, which otherwise can delay animations by not being flushed.
										KUP_hWnd = msg.hWnd;
										KUP_lParam = msg.lParam;
										KUP_wParam = msg.wParam;
										continue;
								}

								// mouse input is discarded while the animation runs
								if (msg.msg >= WM_MOUSEFIRST && msg.msg <= WM_MOUSELAST)
									continue;

								TranslateAndDispatch(ref msg);
							}
						}
					}
				}
				break;
			}
		}

		// prepares, then sends a message to the window procedure
		private static void TranslateAndDispatch(ref UnsafeNativeMethods.Message msg)
		{
			UnsafeNativeMethods.TranslateMessage(ref msg);
			UnsafeNativeMethods.DispatchMessage(ref msg);
		}

		public void JumpToEnd(bool redrawNow)
		{
			step = numberSteps;
			OnStep(new AnimatorEventArgs<T>(startValue, endValue, 1.0, redrawNow));
		}

		private void StartTimer()
		{
			// 'AnimateTick' is raised once per step from the animation worker thread.
			AnimateWorker.Instance.Start(this, stepInterval, AnimateTick);
		}

		private void StopTimer()
		{
			for (;;)
			{
				AnimateWorker.Instance.Stop(this, AnimateTick);

				// Release stored key-up events that otherwise might slow down the UI.
				if (KUP_hWnd != IntPtr.Zero)
				{
					UnsafeNativeMethods.PostMessage(KUP_hWnd, (uint)UnsafeNativeMethods.WindowsMessages.WM_KEYUP, KUP_wParam, KUP_lParam);
					KUP_hWnd = IntPtr.Zero;
				}
				break;
			}
		}

	}
}
