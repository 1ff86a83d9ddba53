using OblaLio.Api.V18.Unsupported.Live.Extensions;
using OblaLio.UserInterface;

namespace OblaLio.Api.V18.Unsupported.Live
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Server-side half of Result (as V19's): the result display state of the application, and the
    /// result type, display mode and component set by the program's commands.
    /// </summary>
    internal class ResultStatic : RemoteStatic
    {
        public bool ShowResult
        {
            get { return ApplicationHelper.Instance.SrResultsShown; }
            set { ApplicationHelper.Instance.SrResultsShown = value; }
        }

        public bool ShowMinMax
        {
            get { return ApplicationHelper.Instance.SrResultsShowMaxMin; }
            set { ApplicationHelper.Instance.SrResultsShowMaxMin = value; }
        }

        public bool ShowCutPlane
        {
            get { return ApplicationHelper.Instance.SrCutPlaneOn; }
            set { ApplicationHelper.Instance.SrCutPlaneOn = value; }
        }

        public bool ShowStreamlines
        {
            get { return ApplicationHelper.Instance.SrStreamlinesOn; }
            set { ApplicationHelper.Instance.SrStreamlinesOn = value; }
        }

        public bool ShowParticles
        {
            get { return ApplicationHelper.Instance.SrParticlesOn; }
            set { ApplicationHelper.Instance.SrParticlesOn = value; }
        }

        public bool ShowDeformation
        {
            get { return ApplicationHelper.Instance.SrDeformationOn; }
            set { ApplicationHelper.Instance.SrDeformationOn = value; }
        }

        /// <summary>
        /// The public range is 0..256 (as V19's): the application stores the fraction, so 64 is
        /// stored as 0.25.
        /// </summary>
        public double CompositeBandwidth
        {
            get { return ApplicationHelper.Instance.SrCompositeBandwidth * 256.0; }
            set
            {
                if (value < 0.0 || value > 256.0)
                    throw new System.InvalidOperationException("Bandwidth should be between 0 and 256.");
                ApplicationHelper.Instance.SrCompositeBandwidth = value / 256.0;
            }
        }

        /// <summary>
        /// Set only in a composite display mode, then range-checked as the bandwidth.
        /// </summary>
        public double CompositeCenter
        {
            get { return ApplicationHelper.Instance.SrCompositeCenter * 256.0; }
            set
            {
                var displayMode = (OblaLio.SpecialResultsFoundation.Commands.ScDisplayMode)ApplicationHelper.Instance.CurrentSrDisplayMode;
                if (displayMode != OblaLio.SpecialResultsFoundation.Commands.ScDisplayMode.DualComposite && displayMode != OblaLio.SpecialResultsFoundation.Commands.ScDisplayMode.QuadComposite)
                    throw new System.InvalidOperationException("Rendering method should be Composite.");
                if (value < 0.0 || value > 256.0)
                    throw new System.InvalidOperationException("Center should be between 0 and 256.");
                ApplicationHelper.Instance.SrCompositeCenter = value / 256.0;
            }
        }

        /// <summary>
        /// Set only in an isosurface display mode, then range-checked as the bandwidth.
        /// </summary>
        public double IsoSurfaceValue
        {
            get { return ApplicationHelper.Instance.SrIsoSurfaceValue * 256.0; }
            set
            {
                var displayMode = (OblaLio.SpecialResultsFoundation.Commands.ScDisplayMode)ApplicationHelper.Instance.CurrentSrDisplayMode;
                if (displayMode != OblaLio.SpecialResultsFoundation.Commands.ScDisplayMode.MaxIntensityProjection && displayMode != OblaLio.SpecialResultsFoundation.Commands.ScDisplayMode.DualIso)
                    throw new System.InvalidOperationException("Rendering method should be Iso-Surface.");
                if (value < 0.0 || value > 256.0)
                    throw new System.InvalidOperationException("IsoSurface Value should be between 0 and 256.");
                ApplicationHelper.Instance.SrIsoSurfaceValue = value / 256.0;
            }
        }

        public void SetCurrentResult(ResultType resultType)
        {
            OblaLio.Commands.ICommand command = OblaLio.SpecialResultsFoundation.Commands.ShowResultType.Create(ResultTypeHelper.ToInternal(resultType));
            Session.Current.ExecuteCommand(command);
        }

        public void SetDisplayMode(DisplayMode displayMode)
        {
            OblaLio.Commands.ICommand command = OblaLio.SpecialResultsFoundation.Commands.SetDisplayModeCommand.Create(DisplayModeHelper.ToInternal(displayMode));
            Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// The internal component value is passed to the command as an int.
        /// </summary>
        public void SetComponent(ComponentType resultComponent)
        {
            OblaLio.SpecialResultsFoundation.Commands.ShowComponent command =
                new OblaLio.SpecialResultsFoundation.Commands.ShowComponent((int)ResultComponentHelper.ToInternal(resultComponent));
            Session.Current.ExecuteCommand(command);
        }
    }
}
