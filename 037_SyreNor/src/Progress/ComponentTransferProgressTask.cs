/*
 * Reports progress for the component-transfer phase, giving each part a share of the phase weight
 * in proportion to its progress metric. Call Initialize once, then StartPart, UpdatePhase and
 * EndPart for each part; every step goes through the shared ProgressMonitor.
 */
using System;

using SyreNor.TransferComponents;
using SyreNor.Utilities;

namespace SyreNor.Progress
{
	internal class ComponentTransferProgressTask : ProgressTask
	{
		private uint _totalTransferComponentsMetric;
		private uint _currentPartComponentMetric;
		private double _percentageSinceLastUpdate;

		public ComponentTransferProgressTask(ProgressMonitor progressMonitor, double phaseWeight) : base(progressMonitor, phaseWeight)
		{
			// Makes the monitor scale this task's steps by SubPhaseWeight instead of PhaseWeight.
			HasSubPhaseWeight = true;
		}

		public void Initialize(TransferComponentCollection transferCollection)
		{
			_totalTransferComponentsMetric = transferCollection.ProgressMetric;
			_progressMonitor.ResetPhaseProgress();
		}

		public void StartPart(ITransferComponent component)
		{
			_progressMonitor.ResetPhaseProgress();
			string message = string.Format("{0} {1}", "Transferring part: ", component.Name);
			_progressMonitor.SetMessage(message);

			_currentPartComponentMetric = component.ProgressMetric;
			// Example: a collection metric of 200, a part metric of 50 and a phase weight of 0.7
			// give 0.25 * 0.7 = 0.175.
			double phaseComponentWeight = ((double)_currentPartComponentMetric) / _totalTransferComponentsMetric;
			SubPhaseWeight = phaseComponentWeight * PhaseWeight;
			_percentageSinceLastUpdate = 0;
		}

		public void UpdatePhase()
		{
			// We make sure not to step the progress bar too often to avoid monopoluzing the main thread:
			_percentageSinceLastUpdate += (100.0 / _currentPartComponentMetric);
			// With a part metric of 400, each call adds 0.25, so a step is sent on every fifth
			// call.
			if (_percentageSinceLastUpdate > 1.0)
			{
				_progressMonitor.StepPhaseProgress(_percentageSinceLastUpdate);
				_percentageSinceLastUpdate = 0;
			}
		}

		public void EndPart()
		{
			_progressMonitor.StepPhaseProgress(100);
		}

		public void UpdatePhaseForInstancedPart()
		{
			_progressMonitor.StepPhaseProgress(100);
		}
	}
}
