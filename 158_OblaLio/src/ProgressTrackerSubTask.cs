/*
 * Fits a nested stretch of work into the root tracker's step range. The constructor multiplies the
 * root's step count and current step by the subtask's step count, so each subtask step becomes one
 * finer root step. Steps with explicit numbers are offset from that scaled start, while plain
 * steps and messages go straight to the root tracker. Dispose restores the original count, moves
 * the step one past where it began, and clears the parent's SubTask link.
 */
namespace OblaLio
{
	public class ProgressTrackerSubTask : Disposable, IProgressTrackerTask
	{
		private readonly ProgressTrackerTask rootTask;
		private readonly IProgressTrackerTask parentTask;
		private readonly int originalNumSteps;
		private readonly int originalCurrentStep;
		private readonly int subNumberSteps;
		private readonly int subCurrentStep;
		private IProgressTrackerTask subTask;
		private string  defaultMessage;

		internal ProgressTrackerSubTask( ProgressTrackerTask rootTask, IProgressTrackerTask parentTask,
			string defaultMessage, int numberSteps )
		{
			this.rootTask = rootTask;
			this.parentTask = parentTask;
			this.defaultMessage = defaultMessage;

			originalNumSteps = rootTask.ProgressTracker.StepCount;
			originalCurrentStep = rootTask.ProgressTracker.StepNumber;

			// For example, a root at step 2 of 5 with a 10-step subtask becomes position 20 of 50.
			subNumberSteps = originalNumSteps * numberSteps;
			subCurrentStep = originalCurrentStep * numberSteps;

			rootTask.ProgressTracker.InternalSetStepCount( subCurrentStep, subNumberSteps );
		}

		#region IProgressTrackerTask Members

		public IProgressTrackerTask CreateSubTask( int numberSteps, string defaultMessage = null )
		{
			subTask = new ProgressTrackerSubTask(rootTask, this, defaultMessage, numberSteps);
			return subTask;
		}

		public void Step()
		{
			rootTask.ProgressTracker.Step();
		}

		public void Step( string message )
		{
			rootTask.ProgressTracker.Step( message );
		}

		public void Step( int newStepNumber, string message )
		{
			int rootStepNumber = CalculateRootStepNumber( newStepNumber );
			rootTask.ProgressTracker.Step( rootStepNumber, message );
		}

		public void Step( int newStepNumber )
		{
			int rootStepNumber = CalculateRootStepNumber( newStepNumber );
			rootTask.ProgressTracker.Step( rootStepNumber);
		}

		private int CalculateRootStepNumber( int newStepNumber )
		{
			// The product is taken in long so it cannot overflow int before the division. With 50
			// scaled steps, original step 2 of 5 and newStepNumber 3, the result is 20 + 3 = 23.
			return (int)( (long)subNumberSteps * originalCurrentStep / originalNumSteps ) + newStepNumber;
		}

		public void SetMessage( string message )
		{
			rootTask.ProgressTracker.SetMessage( message );
		}

		public IProgressTrackerTask SubTask
		{
			get { return subTask; }
			set { subTask = value; }
		}

		public bool HasProgressTracker { get { return rootTask.HasProgressTracker; } }

		#endregion

		protected override void Dispose( bool disposing )
		{
			try
			{
				// The step is capped at the original count, so a subtask started on the last step
				// does not push past the end.
				if(originalCurrentStep < originalNumSteps)
					rootTask.ProgressTracker.InternalSetStepCount( originalCurrentStep + 1, originalNumSteps );
				else
					rootTask.ProgressTracker.InternalSetStepCount( originalCurrentStep, originalNumSteps );
				parentTask.SubTask = null;
			}
			finally
			{
				base.Dispose( disposing );
			}
		}
	}
}
