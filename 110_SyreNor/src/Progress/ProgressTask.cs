/*
 * Base for progress phases: holds the shared monitor and the weight each phase adds to overall
 * progress.
 */
namespace SyreNor.Progress
{
    using System;

    internal class ProgressTask
    {
        protected ProgressMonitor _progressMonitor;

        public ProgressTask(ProgressMonitor progressMonitor, double phaseWeight)
        {
            _progressMonitor = progressMonitor;
            PhaseWeight = phaseWeight;
        }

        public double PhaseWeight { get; set; }

        public double SubPhaseWeight { get; set; }

        /// <summary>
        /// When true, monitor steps are weighted by SubPhaseWeight instead of PhaseWeight.
        /// </summary>
        public bool HasSubPhaseWeight { get; set; } 
    }
}
