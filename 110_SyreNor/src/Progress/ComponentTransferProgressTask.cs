namespace SyreNor.Progress
{
    using System;
    using SyreNor.TransferComponents;

    /// <summary>
    /// Contains Logics for the Transfer Geometry Phase
    /// </summary>
    internal class ComponentTransferProgressTask : ProgressTask
    {
        /// <summary>
        /// Sum of ProgressMetric over the whole transfer collection; each part's share of the phase
        /// weight is its metric divided by this.
        /// </summary>
        private uint _totalTransferComponentsMetric;
        private uint _currentPartComponentMetric;
        private double _percentageSinceLastUpdate;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentTransferProgressTask"/> class.
        /// </summary>
        public ComponentTransferProgressTask(ProgressMonitor progressMonitor, double phaseWeight)
            : base(progressMonitor, phaseWeight)
        {
            HasSubPhaseWeight = true;
        }

        /// <summary>
        /// Initializes the specified transfer component collection.
        /// </summary>
        public void Initialize(TransferComponentCollection transferCollection)
        {
            this._totalTransferComponentsMetric = transferCollection.ProgressMetric;
            _progressMonitor.ResetPhaseProgress();
        }

        /// <summary>
        /// Starts the part.
        /// </summary>
        public void StartPart(ITransferComponent component)
        {
            // Phase progress restarts at zero for every part, because each part is measured
            // against its own SubPhaseWeight.
            _progressMonitor.ResetPhaseProgress();
            string message = string.Format("{0} {1}", "Transferring part: ", component.Name);
            _progressMonitor.SetMessage(message);
            _currentPartComponentMetric = component.ProgressMetric;
            // Example: a part with metric 200 out of a total of 1000 gets 0.2 of the phase, so
            // with PhaseWeight 0.7 its SubPhaseWeight is 0.14. A zero total gives an infinite or
            // NaN weight.
            double percentage = (double)_currentPartComponentMetric / (double)_totalTransferComponentsMetric;
            SubPhaseWeight = percentage * PhaseWeight;
            _percentageSinceLastUpdate = 0;
        }

        /// <summary>
        /// Updates the phase.
        /// </summary>
        public void UpdatePhase()
        {
            // Each call adds one unit of the part's metric as a percentage; a metric of 400 adds
            // 0.25 per call. A zero metric makes the step infinite.
            _percentageSinceLastUpdate += 100.0 / _currentPartComponentMetric;

            // Only call every 1%
            if (_percentageSinceLastUpdate > 1)
            {
                _progressMonitor.StepPhaseProgress(_percentageSinceLastUpdate);
                _percentageSinceLastUpdate = 0;
            }
        }

        /// <summary>
        /// Ends the part.
        /// </summary>
        public void EndPart()
        {
            // Steps past 100 are clamped by the monitor, so this only adds whatever the part's
            // updates left unreported, including any accumulated remainder under 1%.
            _progressMonitor.StepPhaseProgress(100);
        }

        public void UpdatePhaseForInstancedPart()
        {
            // Instanced parts send no per-unit updates, so their whole share is added in one step.
            _progressMonitor.StepPhaseProgress(100);  // jump to the subphase progress contribution to calculated correct overall progress even when using component instances
        }
    }
}
