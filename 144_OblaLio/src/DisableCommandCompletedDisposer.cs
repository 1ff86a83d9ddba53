/*
 * Sets MelmedexModelingModule.DisableCommandCompleted to true for the lifetime of this object, and
 * restores the value it found when Dispose is called.
 */
using System;

namespace OblaLio
{
	class DisableCommandCompletedDisposer : IDisposable
	{
		private bool previousDisableCommandCompletion;

		public DisableCommandCompletedDisposer()
		{
			previousDisableCommandCompletion = MelmedexModelingModule.DisableCommandCompleted;
			MelmedexModelingModule.DisableCommandCompleted = true;
		}

		public void Dispose()
		{
			MelmedexModelingModule.DisableCommandCompleted = previousDisableCommandCompletion;
		}
	}
}
