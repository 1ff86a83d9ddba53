namespace SyreNor.Progress
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Handles all of the progress for the transfer operation. It can dispatch the right values to the Melmedex Workbench
    /// progress dialog.
    /// </summary>
    internal class ProgressMonitor
    {
        private TransferManager _transferManager;

        /// <summary>
        /// Overall progress from 0 to 100 across all phases, built up from weighted phase steps.
        /// </summary>
        private double _currentTotalProgress;
        private double _currentPhaseProgress;
        private string _currentMessage;
        private ProgressTask _activeProgressTask;
        private List<ProgressTask> _progressTasks = new List<ProgressTask>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressMonitor"/> class.
        /// </summary>
        public ProgressMonitor(TransferManager transferManager)
        {
            _transferManager = transferManager;

            // Name is a little confusing.  The weight is a percentage of time that a phase takes.
            _progressTasks.Add(new PreProcessProgressTask(this, .3)); // done in advance to calculate phase time totals
            _progressTasks.Add(new ComponentTransferProgressTask(this, .7)); // Actual time associated with the transfer operation

            VerifyTaskTotalPercentage();
        }

        /// <summary>
        /// Initializes the specified message.
        /// </summary>
        public void Initialize(string message)
        {
            _currentTotalProgress = 0;
            _currentPhaseProgress = 0;
            _currentMessage = message;
        }

        /// <summary>
        /// Gets the type of the task by.
        /// </summary>
        public ProgressTask GetTaskByType(Type progressTaskType)
        {
            foreach (ProgressTask task in _progressTasks)
            {
                if (task.GetType() == progressTaskType)
                {
                    return task;
                }
            }

            return null;
        }

        public ProgressTask MakeTaskByTypeActive(Type progressTaskType)
        {
            // Cleared first, so an unknown type leaves no active task, and StepPhaseProgress would
            // then fail on null.
            _activeProgressTask = null;

            foreach (ProgressTask task in _progressTasks)
            {
                if (task.GetType() == progressTaskType)
                {
                    _activeProgressTask = task;
                }
            }

            return _activeProgressTask;
        }

        /// <summary>
        /// Resets the progress.
        /// </summary>
        public void ResetPhaseProgress()
        {
            _currentPhaseProgress = 0;
            // The message is cleared as well; callers set a new one after resetting.
            _currentMessage = string.Empty;
        }

        /// <summary>
        /// Steps the phase progress.
        /// </summary>
        public void StepPhaseProgress(double stepPercentage)
        {
            double totalStep = stepPercentage;

            // Phase progress is clamped at 100, so only the remaining amount counts toward the
            // total and overshoot never inflates it.
            if (_currentPhaseProgress + stepPercentage > 100)
            {
                totalStep = 100 - _currentPhaseProgress;
            }

            _currentPhaseProgress += totalStep;
            // The transfer phase weights by the current part's share, and the other phases by
            // their whole phase weight.
            double progressWeight = _activeProgressTask.HasSubPhaseWeight ? 
                _activeProgressTask.SubPhaseWeight :
                _activeProgressTask.PhaseWeight;
            // Example: a 10% step at weight 0.3 adds 3 to the total; a whole phase at weight 0.7
            // adds 70.
            _currentTotalProgress += totalStep * progressWeight;

            this.SetProgress(_currentTotalProgress, _currentPhaseProgress, _currentMessage);
        }

        /// <summary>
        /// Sets the message.
        /// </summary>
        public void SetMessage(string message)
        {
            _currentMessage = message;

            this.SetProgress(_currentTotalProgress, _currentPhaseProgress, _currentMessage);
        }

        /// <summary>
        /// Verifies the task total percentage.
        /// </summary>
        private void VerifyTaskTotalPercentage()
        {
            double totalPercentage = _progressTasks.Sum(progressTask => progressTask.PhaseWeight);

            // The tolerance allows for floating-point rounding, since 0.3 + 0.7 may not be exactly
            // 1.
            if (Math.Abs(totalPercentage - 1) > 0.00000001)
            {
                throw new Exception("Task progress validation failed.");
            }
        }

        /// <summary>
        /// Sets the progress.
        /// </summary>
        public void SetProgress(double totalProgress, double phaseProgress, string message)
        {
            // Values are truncated to whole numbers for display, so a 99.9 total shows as 99.
            _transferManager.PlugIn.SetProgress((int)totalProgress, (int)phaseProgress, message);
        }
    }
}
