using System.Collections.Generic;
using System.Threading;

namespace OblaLio
{
	/// <summary>
	/// Popup settings. By default there is no popup, the button is Stop, and the popup is
	/// transparent.
	/// </summary>
	public class ProgressPopupOptions
	{
		private bool show;
		public bool Show { get { return show; } set { show = value; } }

		private ProgressPopupButton button = ProgressPopupButton.Stop;
		public ProgressPopupButton Button { get { return button; } set { button = value; } }

		private bool transparent = true;
		public bool Transparent { get { return transparent; } set { transparent = value; } }

		/// <summary>
		/// Shared instances. Changing their properties affects every user of them.
		/// </summary>
		public static readonly ProgressPopupOptions NoPopup = new ProgressPopupOptions();
		public static readonly ProgressPopupOptions Popup = new ProgressPopupOptions() { Show = true };
	}

	/// <summary>
	/// The top-level progress task. nestingLevel is static, so only the outermost live task starts
	/// the shared ProgressTracker. Nested instances get a null tracker and act as no-ops.
	/// </summary>
	public class ProgressTrackerTask : Disposable, IProgressTrackerTask
	{
		public class Options
		{
			public ProgressPopupOptions PopupOptions { get; set; }
			public bool Delay { get; set; }
			public int NumParallelTasks { get; set; }

			public static readonly ProgressTrackerTask.Options PopupWithDelay = new Options() { PopupOptions = ProgressPopupOptions.Popup, Delay = true };
			public static readonly ProgressTrackerTask.Options PopupNoDelay = new Options() { PopupOptions = ProgressPopupOptions.Popup, Delay = false };
		}

		/// <summary>
		/// Delay in the units ProgressTracker.Start takes. It is passed only when delay is true,
		/// otherwise 0.
		/// </summary>
		private const double defaultDelay = 0.5;

		private readonly ProgressTracker progressTracker;
		private readonly string title;
		/// <summary>
		/// Counts live tasks across all threads, changed atomically. Each constructor increments it and
		/// each Dispose decrements it, so every task must be disposed.
		/// </summary>
		private static int nestingLevel;
		private IProgressTrackerTask subTask;

		// Use this property if you are disposing this object explicitly.
		// Otherwise the dispose is called when the object goes out of scope.
		public bool ExplicitDisposal { get; set; }

		private List<ProgressTrackerParallelTask> parallelTasks = new List<ProgressTrackerParallelTask>();

		/// <summary>
		/// options must not be null; its members are read without a null check.
		/// </summary>
		public ProgressTrackerTask( string title, int numSteps, ProgressTrackerTask.Options options ) 
			: this( title, options.PopupOptions, numSteps, options.Delay, options.NumParallelTasks )
		{
		}

		public ProgressTrackerTask( int numSteps )
			: this( numSteps, false )
		{
		}

		public ProgressTrackerTask( int numSteps, bool delay )
			: this( null, ProgressPopupOptions.NoPopup, numSteps, delay, 0 )
		{
		}

		public ProgressTrackerTask( string title, int numSteps, bool delay )
			: this( title, ProgressPopupOptions.NoPopup, numSteps, delay, 0 )
		{
		}

		/// <summary>
		/// As the int form, with the step count given unsigned.
		/// </summary>
		public ProgressTrackerTask( string title, uint numSteps, bool delay )
			: this( title, (int)numSteps, delay )
		{
		}

		/// <summary>
		/// A titled task that starts at once (no delay).
		/// </summary>
		public ProgressTrackerTask( string title, int numSteps )
			: this( title, numSteps, false )
		{
		}

		private ProgressTrackerTask( string title, ProgressPopupOptions popupOptions, int numSteps,
			bool delay, int numParallelTasks )
		{
			// Incremented before the check, so the first task sees 1. Dispose decrements it, even
			// for nested tasks that never started the tracker.
			if ( Interlocked.Increment( ref nestingLevel ) <= 1 )
			{
				progressTracker = ProgressTracker.Instance;
				if ( progressTracker != null )
					progressTracker.Start( title, numSteps, delay ? defaultDelay : 0, popupOptions, numParallelTasks );
				this.title = title;
			}

			// Nested tasks have a null tracker, so CreateParallelTasks adds nothing for them.
			if ( numParallelTasks > 0 )
				CreateParallelTasks( numParallelTasks );
		}

		private void CreateParallelTasks( int numTasks )
		{
			if ( progressTracker == null )
				return;
			for ( int i = 0; i < numTasks; i++ )
				parallelTasks.Add( new ProgressTrackerParallelTask( this, i ) );
		}

		/// <summary>
		/// Returns null for an out-of-range index instead of throwing.
		/// </summary>
		public ProgressTrackerParallelTask GetParallelTask( int slotIndex )
		{
			if ( slotIndex >= parallelTasks.Count || slotIndex < 0 )
				return null;
			return parallelTasks[slotIndex];
		}

		public int NumParallelTasks { get { return parallelTasks.Count; } }

		#region IProgressTrackerTask Members

		/// <summary>
		/// Without a tracker, an empty subtask is returned instead of null, so the result is always
		/// safe to use.
		/// </summary>
		public IProgressTrackerTask CreateSubTask( int numberSteps, string defaultMessage = null  )
		{
			if ( progressTracker == null )
				return new EmptyProgressTrackerSubTask();
			subTask = new ProgressTrackerSubTask( this, this, defaultMessage, numberSteps );
			return subTask;
		}

		/// <summary>
		/// As the int form, with the step count given unsigned.
		/// </summary>
		public IProgressTrackerTask CreateSubTask( uint numberSteps )
		{
			return CreateSubTask( (int)numberSteps );
		}

		public void Step()
		{
			if ( progressTracker != null )
				progressTracker.Step();
		}

		public void Step( int stepNumber, string message )
		{
			if ( progressTracker != null )
				progressTracker.Step( stepNumber, message );
		}

		public void Step( int stepNumber )
		{
			if ( progressTracker != null )
				progressTracker.Step( stepNumber );
		}

		public void Step( string message )
		{
			if ( progressTracker != null )
				progressTracker.Step( message );
		}

		public void SetMessage( string message )
		{
			if ( progressTracker != null )
				progressTracker.SetMessage( message );
		}

		public void SetStepCount( int stepCount )
		{
			if ( progressTracker != null )
				progressTracker.SetStepCount( stepCount );
		}

		#endregion

		#region IProgressTrackerTask Members

		public int StepNumber { get { return progressTracker == null ? 0 : progressTracker.StepNumber; } }
		public bool HasProgressTracker { get { return progressTracker != null; } }
		public string Title { get { return title; } }

		/// <summary>
		/// Parallel slots are disposed before End so none outlive the tracker run. nestingLevel is
		/// decremented even when there is no tracker, to balance the constructor.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				foreach ( var parallelTask in parallelTasks )
					parallelTask.Dispose();

				if ( progressTracker != null )
					progressTracker.End();
				Interlocked.Decrement( ref nestingLevel );
			}
			finally
			{
				base.Dispose( disposing );
			}
		}

		// This is implemented to allow you to use this object as a task for operation level 
		// progress tracking.
		public IProgressTrackerTask SubTask { get { return subTask; } set { subTask = value; } }

		#endregion

		// This was added so that a parallel sub task can really get at additional state in the root task.
		internal ProgressTracker ProgressTracker { get { return progressTracker; } }
	}
}
