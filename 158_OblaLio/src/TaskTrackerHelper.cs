/*
 * Wrappers that drive an ITaskTracker through Start, Push, Pop and Step. Each one returns at once
 * when the tracker is null.
 */
namespace OblaLio
{
	using ScriptingContext.Api;
	using OblaLio.Api;

	/// <summary>
	/// Helper for ITaskTracker
	/// </summary>
	public static class TaskTrackerHelper
	{
		public static void StartTasks( ITaskTracker taskTracker, int tasks )
		{
			if ( taskTracker == null )
				return;

			taskTracker.Start( tasks );
			taskTracker.Push();
		}

		public static void NextTask( ITaskTracker taskTracker )
		{
			if ( taskTracker == null )
				return;

			taskTracker.Pop();
			taskTracker.Step();
			taskTracker.Push();
		}

		public static void End( ITaskTracker taskTracker )
		{
			if ( taskTracker == null )
				return;

			taskTracker.Pop();
			taskTracker.Step();
		}

		public static void StartCount( ITaskTracker taskTracker, int total, int max, out int step )
		{
			step = 0;

			if ( taskTracker == null )
				return;

			if ( total > max )
			{
				// This is the ceiling of total/max, so at most max steps are reported: total 25
				// and max 10 give a step of 3.
				step = total / max + ( total % max != 0 ? 1 : 0 );
				taskTracker.Start( max );
				return;
			}

			step = 1;
			taskTracker.Start( total );
		}

		public static void StepCount( ITaskTracker taskTracker, int step, int i )
		{
			if ( taskTracker == null )
				return;

			if ( step == 0 )
				return;

			// StartCount leaves step at 0 when the tracker is null. That case returns above,
			// before this modulo would divide by zero.
			if ( i % step == 0 )
				taskTracker.Step();
		}
	}
}
