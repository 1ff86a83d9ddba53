/*
 * A disposable progress task that advances by steps, optionally to a given number or with a
 * message, and spawns sub-tasks.
 */
using System;

namespace OblaLio {
	public interface IProgressTrackerTask : IDisposable {
		IProgressTrackerTask CreateSubTask(
				int numberSteps,
				string defaultMessage = null );

		void Step();
		void Step( string message );
		void Step( int newStepNumber, string message );
		void Step( int newStepNumber );

		void SetMessage( string message );

		IProgressTrackerTask SubTask { get; set; }
		bool HasProgressTracker { get; }
	}
}
