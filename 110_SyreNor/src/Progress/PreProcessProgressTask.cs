namespace SyreNor.Progress
{
    using System;
    using SyreNor.Utilities;
    using OblaLio.Api.V18;

    /// <summary>
    /// Contains Logics for the Pre-Processing Phase
    /// </summary>
    internal class PreProcessProgressTask : ProgressTask
    {
        private uint _totalProcessingParts;

        /// <summary>
        /// Initializes a new instance of the <see cref="PreProcessProgressTask"/> class.
        /// </summary>
        public PreProcessProgressTask(ProgressMonitor progressMonitor, double phaseWeight)
            : base(progressMonitor, phaseWeight)
        {
        }

        /// <summary>
        /// Initializes the specified main part.
        /// </summary>
        /// <param name="mainPart">The main part.</param>
        public void Initialize(IPart mainPart, string message)
        {
            // Each processed part advances the phase by 100 divided by this count; a count of zero
            // makes the step infinite.
            _totalProcessingParts = PartUtilities.GetTotalChildPartCount(mainPart, true);
            _progressMonitor.ResetPhaseProgress();
            _progressMonitor.SetMessage(message);
            // The short pause gives the progress dialog time to show the message before processing
            // starts.
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// Starts the part.
        /// </summary>
        /// <param name="currentPart">The current part.</param>
        public void StartPart(IPart currentPart)
        {
            string message = string.Format("{0} {1}", "Pre-processing part: ", currentPart.Master.DisplayName);
            _progressMonitor.SetMessage(message);    
        }

        public void UpdatePhase()
        {
            // Example: 8 parts step 12.5% each, so the whole phase reaches 100 after all of them.
            _progressMonitor.StepPhaseProgress(100.0 / _totalProcessingParts);
        }

        /// <summary>
        /// This function updates the progress for multi-part component instances
        /// </summary>
        public void UpdatePhase(uint multiPartCount)
        {
            // A multi-part instance counts as multiPartCount parts, so it steps once for each.
            for (int i = 0; i != multiPartCount; ++i)
            {
                UpdatePhase();
            }
        }

        /// <summary>
        /// Ends the processing.
        /// </summary>
        public void EndProcessing()
        {
            // Completes the phase even if the per-part steps fell short; the monitor clamps any
            // excess above 100.
            _progressMonitor.StepPhaseProgress(100);
            System.Threading.Thread.Sleep(50);
        }
    }
}
