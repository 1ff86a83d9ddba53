namespace OblaLio
{
	/// <summary>
	/// A no-op task, returned when no progress tracker exists, so callers can step and dispose
	/// without null checks. CreateSubTask returns null here, so callers must not chain on it.
	/// </summary>
	public class EmptyProgressTrackerSubTask : IProgressTrackerTask
	{
		#region IProgressTrackerTask Members

		public IProgressTrackerTask CreateSubTask( int numberSteps, string defaultMessage = null )
		{
			return null;
		}

		public void Dispose()
		{
		}

		public void SetMessage( string message )
		{
		}

		public void Step()
		{
		}

		public void Step( string message )
		{
		}

		public void Step( int newStepNumber, string message )
		{
		}

		public void Step( int newStepNumber )
		{
		}
		#endregion

		#region IProgressTrackerTask Members

		// This is implemented to allow you to use this object as a task for operation level 
		// progress tracking. It serves no purpose in empty sub tasks.
		public IProgressTrackerTask SubTask { get { return null; } set { } }

		// No, this is the empty subtask. It doesn't have a progress tracker.
		public bool HasProgressTracker { get { return false; } }

		#endregion
	}
}
