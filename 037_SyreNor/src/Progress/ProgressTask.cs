namespace SyreNor.Progress
{
	/// <summary>
	/// ProgressTask defines the contribution of one task (phase) to a total progress of 100.
	/// This class's PhaseWeight is used by the ProgressMonitor singleton that keeps track and update the progress bar.
	/// </summary>
	internal class ProgressTask
	{
		protected ProgressMonitor _progressMonitor;

		public ProgressTask(ProgressMonitor progressMonitor,
							double phaseWeight)
		{
			_progressMonitor = progressMonitor;
			PhaseWeight = phaseWeight;
		}

		public double PhaseWeight {get; set;}
		/// <summary>
		/// This replaces PhaseWeight in StepPhaseProgress only while HasSubPhaseWeight is true. It
		/// is expressed as a fraction of the total progress.
		/// </summary>
		public double SubPhaseWeight { get; set; }

		public bool HasSubPhaseWeight { get; set; }
	}
}
