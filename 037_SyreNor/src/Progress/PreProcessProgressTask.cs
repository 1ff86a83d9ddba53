/*
 * Reports progress for the pre-processing phase, giving each part counted by
 * PartUtilities.GetTotalChildPartCount an equal share. Initialize sets the count and message,
 * StartPart and UpdatePhase report each part, and EndProcessing fills the phase to 100.
 */
using System.Threading;

using OblaLio.Api.V23;

using SyreNor.Utilities;

namespace SyreNor.Progress
{
	internal class PreProcessProgressTask : ProgressTask
	{
		private uint _totalProcessingParts;

		public PreProcessProgressTask(ProgressMonitor progressMonitor, 
									  double phaseWeight) : base(progressMonitor, phaseWeight)
		{
			// There's no sub-phase, we use the phase weight instead:.
		}

		public void Initialize(IPart mainPart, string message)
		{
			_totalProcessingParts = PartUtilities.GetTotalChildPartCount(mainPart, keepBodyGroups: true);
			_progressMonitor.ResetPhaseProgress();

			_progressMonitor.SetMessage(message);
			Thread.Sleep(100);
		}

		public void StartPart(IPart currentPart)
		{			
			string message = string.Format("{0} {1}", "Pre-processing part: ", currentPart.Master.DisplayName);
			_progressMonitor.SetMessage(message);
		}


		public void UpdatePhase()
		{
			// With 40 parts, each call steps 2.5 percent, weighted by PhaseWeight because this
			// task has no sub-phase weight.
			_progressMonitor.StepPhaseProgress(100.0 / _totalProcessingParts);
		}

		public void UpdatePhase(uint multiPartCount)
		{
			for (int i = 0; i != multiPartCount; ++i)
			{
				UpdatePhase();
			}
		}

		public void EndProcessing()
		{
			_progressMonitor.StepPhaseProgress(100);
			Thread.Sleep(50);
		}
	}
}
