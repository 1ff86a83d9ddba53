/*
 * A handle on one parallel slot of a root progress task. Only the Step overloads that take an
 * explicit step number work; they pass that number and the slot index to the root task's tracker.
 * Every other progress call throws NotSupportedException.
 */
using System;

namespace OblaLio
{
	public class ProgressTrackerParallelTask : Disposable, IProgressTrackerTask
	{
		private readonly ProgressTrackerTask rootTask;
		private int slotIndex;

		internal ProgressTrackerParallelTask( ProgressTrackerTask rootTask, int slotIndex )
		{
			this.rootTask = rootTask;
			this.slotIndex = slotIndex;
		}

		#region IProgressTrackerTask Members

		public IProgressTrackerTask CreateSubTask( int numberSteps, string defaultMessage = null )
		{
			throw new NotSupportedException( "Cannot create subtasks of parallel tasks" );
		}

		public void Step()
		{
			throw new NotSupportedException( "Use Step(int newStepNumber)" );
		}

		public void Step( string message )
		{
			throw new NotSupportedException( "Use Step(int newStepNumber)" );
		}

		public void Step( int newStepNumber, string message )
		{
			// The slot index picks which parallel progress entry the tracker moves, and the step
			// number is passed through unchanged.
			rootTask.ProgressTracker.StepParallel( slotIndex, newStepNumber, message );
		}

		public void Step( int newStepNumber )
		{
			rootTask.ProgressTracker.StepParallel( slotIndex, newStepNumber, null );
		}

		public void SetMessage( string message )
		{
			throw new NotSupportedException( "Use Step(int newStepNumber, string message)" );
		}

		// This is implemented to allow you to use this object as a task for operation level 
		// progress tracking. It serves no purpose in Parallel operations.
		public IProgressTrackerTask SubTask { get { return null; } set { } }

		/// <summary>
		/// The root creates parallel tasks only when it has a tracker, so this is true for any slot
		/// the root hands out.
		/// </summary>
		public bool HasProgressTracker { get { return rootTask.HasProgressTracker; } }

		#endregion

		protected override void Dispose( bool disposing )
		{
			try
			{
			}
			finally
			{
				base.Dispose( disposing );
			}
		}
	}
}
