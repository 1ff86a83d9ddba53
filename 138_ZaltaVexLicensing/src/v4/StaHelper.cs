/*
 * Runs a subclass's Work on a new background STA thread. Go returns at once, while GoAndWait
 * blocks until DoWork sets the shared event. On an exception, DoWork shows it, or by default waits
 * one second and retries once first.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace ZaltaVex.Licensing.v4
{
	internal abstract class StaHelper
	{
		#region Methods

		private void DoWork()
		{
			while (true)
			{
				try
				{
					Work();
					break;
				}
				catch (Exception ex)
				{
					if (_dontRetryWorkOnFailed)
					{
						MessageBoxEx.ShowException(ex);
						break;
					}

					// Retry a failed call once
					try
					{
						Thread.Sleep(1000);
						Work();
					}
					catch
					{
						// The exception shown is the first failure's, not the retry's.
						MessageBoxEx.ShowException(ex);
					}
					break;
				}
				finally
				{
					// Set on every exit path so a caller blocked in
					// GoAndWait is always released.
					_complete.Set();
				}
			}
		}

		#endregion

		#region Properties

		public bool DontRetryWorkOnFailed
		{
			get { return _dontRetryWorkOnFailed; }
			set { _dontRetryWorkOnFailed = value; }
		}

		#endregion

		#region Fields

		private bool _dontRetryWorkOnFailed;
		private ManualResetEvent _complete = new ManualResetEvent(false);

		#endregion

		#region Abstract methods

		protected abstract void Work();

		#endregion

		#region Public methods

		public void Go()
		{
			while (true)
			{
				Thread thread = new Thread(DoWork);
				// Apartment state must be set before Start to take effect.
				thread.SetApartmentState(ApartmentState.STA);
				thread.IsBackground = true;
				thread.Name = this.ToString();
				thread.Start();
				break;
			}
		}

		public void GoAndWait()
		{
			// Clears a signal left by an earlier run so WaitOne waits for this run.
			_complete.Reset();
			Go();
			_complete.WaitOne();
		}

		#endregion
	}
}
