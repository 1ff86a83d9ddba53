using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SyreNor.Progress
{
	/// <summary>
	/// This class is servicing the universal progress bar.
	/// </summary>
	internal class ProgressMonitor
	{
		#region Members
		private TransferManager _transferManager;
		
		// Each phase in mechanical takes a by value of a local total progress.
		private double _currentTotalProgress;
		// Each phase update the local percentage value.
		private double _currentPhaseProgress;
		// Message displayed for each phase.
		private string _currentMessage;

		private List<ProgressTask> _progressTasks = new List<ProgressTask>();

		private ProgressTask _activeProgressTask;
		#endregion

		public ProgressMonitor(TransferManager transferManager)
		{
			_transferManager = transferManager;

			// These phase weights must sum to 1. VerifyTaskTotalPercentage throws if they do not.
			_progressTasks.Add(new PreProcessProgressTask(this, 0.3));
			_progressTasks.Add(new ComponentTransferProgressTask(this, 0.7));

			VerifyTaskTotalPercentage();
		}

		public void Initialize(string message)
		{
			_currentTotalProgress = 0;
			_currentPhaseProgress = 0;
			_currentMessage =  message;
		}

		public ProgressTask GetTaskByType(Type progressTaskType)
		{
			foreach(ProgressTask task in _progressTasks)
			{
				if (task.GetType() == progressTaskType)
				{
					return task;
				}
			}
			return null ;
		}

		public ProgressTask MakeTaskByTypeActive(Type progressTaskType)
		{
			// If several tasks match, the last one wins. If none matches, the active task becomes
			// null, and StepPhaseProgress needs an active task.
			_activeProgressTask = null;
			foreach (ProgressTask task in _progressTasks)
			{
				if (true == (task.GetType() == progressTaskType))
				{
					_activeProgressTask = task;
				}
			}
			return _activeProgressTask;
		}

		public void ResetPhaseProgress()
		{
			// The message is cleared here too, so callers set the message after a reset.
			_currentPhaseProgress = 0;
			_currentMessage = string.Empty;
		}

		/// <summary>
		/// Example: phase at 95 with a step of 10 is clamped to 5; with weight 0.3 the total rises
		/// by 1.5.
		/// </summary>
		public void StepPhaseProgress(double stepPercentage)
		{
			// We update the current phase progress and then the total progress.
			double stepProgress = stepPercentage;
			// the current phase progress cannot go more than 100
			if( _currentPhaseProgress + stepPercentage > 100.0 )
			{
				stepProgress = 100.0 - _currentPhaseProgress;
			}
			_currentPhaseProgress += stepProgress;

			// We update the current total progress bar. 
			// The contribution of the stepProgress may depends on a sub-phase weight or the current phase weight.
			double phaseWeight = _activeProgressTask.HasSubPhaseWeight ? _activeProgressTask.SubPhaseWeight : _activeProgressTask.PhaseWeight;
			_currentTotalProgress += stepProgress * phaseWeight;
   

			SetProgress(_currentTotalProgress, _currentPhaseProgress, _currentMessage);
		}

		public void SetMessage(string message)
		{
			_currentMessage = message;
			SetProgress(_currentTotalProgress, _currentPhaseProgress, _currentMessage);
		}

		/// <summary>
		/// In this method we make sure the progress task define a total progress of 100 (each phase weight is a fraction of the total progress).
		/// </summary>
		private void VerifyTaskTotalPercentage()
		{
			// Tolerance for floating-point error when summing the weights, so 0.3 + 0.7 still
			// passes.
			double precision = 0.00000001;
			// validation step.
			if ( System.Math.Abs( _progressTasks.Sum(progressTask => progressTask.PhaseWeight) - 1.0 ) > precision )
			{
				throw new Exception("Task progress validation failed.");
			}
		}

		public void SetProgress(double totalProgress, double phaseProgress, string message)
		{
			// Both progress values are truncated to whole percents before being shown.
			_transferManager.PlugIn.SetProgress((int)totalProgress, (int)phaseProgress, message);
		}
	}
}
