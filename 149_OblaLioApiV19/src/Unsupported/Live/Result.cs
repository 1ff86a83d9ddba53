/*
 * Gives static access to the special results display: visibility switches, composite and
 * iso-surface parameters, and commands that choose the result type, rendering method and
 * component. Result forwards each member to a lazily created ResultStatic, which reads and writes
 * ApplicationHelper.Instance or builds a command and executes it in the current UI session. Scalar
 * display parameters are stored internally as fractions and exposed on a 0 to 256 scale, and the
 * iso-surface and composite-center setters also require a matching display mode.
 */
using System;

namespace OblaLio.Api.V19.Unsupported.Live
{
    public static class Result
    {
        static OblaLio.Api.V19.Unsupported.Live.ResultStatic factory;

        static OblaLio.Api.V19.Unsupported.Live.ResultStatic Static
        {
            // The ResultStatic comes from SingleCall.Create on first use and is cached in factory
            // for later calls.
            get { return OblaLio.Api.V19.Unsupported.Live.Result.factory ?? (OblaLio.Api.V19.Unsupported.Live.Result.factory = SingleCall.Create<ResultStatic>()); }
        }

        /// <summary>
        /// Each flag below forwards to the ResultStatic property of the same purpose; Show maps to
        /// ShowResult, which stores SrResultsShown.
        /// </summary>
        public static bool Show
        {
            get
            {
                return Static.ShowResult;
            }
            set
            {
                Static.ShowResult = value;
            }
        }

        public static bool ShowMinMax
        {
            get
            {
                return Static.ShowMinMax;
            }
            set
            {
                Static.ShowMinMax = value;
            }
        }

        public static bool ShowCutPlane
        {
            get
            {
                return Static.ShowCutPlane;
            }
            set
            {
                Static.ShowCutPlane = value;
            }
        }

        public static bool ShowStreamlines
        {
            get
            {
                return Static.ShowStreamlines;
            }
            set
            {
                Static.ShowStreamlines = value;
            }
        }

        public static bool ShowParticles
        {
            get
            {
                return Static.ShowParticles;
            }
            set
            {
                Static.ShowParticles = value;
            }
        }

        public static bool ShowDeformation
        {
            get
            {
                return Static.ShowDeformation;
            }
            set
            {
                Static.ShowDeformation = value;
            }
        }

        /// <summary>
        /// Forwarding only; scaling and range checks happen in ResultStatic.
        /// </summary>
        public static double CompositeBandwidth
        {
            get
            {
                return Static.CompositeBandwidth;
            }
            set
            {
                Static.CompositeBandwidth = value;
            }
        }

        public static double CompositeCenter
        {
            get
            {
                return Static.CompositeCenter;
            }
            set
            {
                Static.CompositeCenter = value;
            }
        }

        /// <summary>
        /// Setting this throws unless the current rendering method is an iso-surface mode; see
        /// ResultStatic.IsoSurfaceValue.
        /// </summary>
        public static double IsoSurfaceValue
        {
            get
            {
                return Static.IsoSurfaceValue;
            }
            set
            {
                Static.IsoSurfaceValue = value;
            }
        }

        /// <summary>
        /// The three methods below each convert the public enum through its helper and run a
        /// command in the current session.
        /// </summary>
        public static void SetCurrent(ResultType resultType)
        {
            Static.SetCurrentResult(resultType);
        }

        public static void SetRenderingMethod(DisplayMode displayMode)
        {
            Static.SetDisplayMode(displayMode);
        }

        public static void SetComponent(ComponentType resultComponent)
        {
            Static.SetComponent(resultComponent);
        }
    }

    /// <summary>
    /// Instance side of Result; every member touches ApplicationHelper.Instance or
    /// OblaLio.UserInterface.Session.Current directly, with no wrapping in RemoteObject calls.
    /// </summary>
    internal class ResultStatic : RemoteStatic
    {
        public bool ShowResult
        {
            get
            {
                return ApplicationHelper.Instance.SrResultsShown;
            }
            set
            {
                ApplicationHelper.Instance.SrResultsShown = value;
            }
        }

        /// <summary>
        /// The public name ShowMinMax maps to the SrResultsShowMaxMin flag.
        /// </summary>
        public bool ShowMinMax
        {
            get
            {
                return ApplicationHelper.Instance.SrResultsShowMaxMin;
            }
            set
            {
                ApplicationHelper.Instance.SrResultsShowMaxMin = value;
            }
        }

        public bool ShowCutPlane
        {
            get
            {
                return ApplicationHelper.Instance.SrCutPlaneOn;
            }
            set
            {
                ApplicationHelper.Instance.SrCutPlaneOn = value;
            }
        }

        public bool ShowStreamlines
        {
            get
            {
                return ApplicationHelper.Instance.SrStreamlinesOn;
            }
            set
            {
                ApplicationHelper.Instance.SrStreamlinesOn = value;
            }
        }

        public bool ShowParticles
        {
            get
            {
                return ApplicationHelper.Instance.SrParticlesOn;
            }
            set
            {
                ApplicationHelper.Instance.SrParticlesOn = value;
            }
        }

        public bool ShowDeformation
        {
            get
            {
                return ApplicationHelper.Instance.SrDeformationOn;
            }
            set
            {
                ApplicationHelper.Instance.SrDeformationOn = value;
            }
        }

        public void SetCurrentResult(ResultType resultType)
        {
            // The public ResultType is converted by ResultTypeHelper.ToInternal before
            // ShowResultType.Create builds the command, so the change goes through the session's
            // command execution rather than a direct property write.
            OblaLio.Commands.ICommand command = OblaLio.SpecialResultsFoundation.Commands.ShowResultType.Create(ResultTypeHelper.ToInternal(resultType));
            OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
        }

        public void SetDisplayMode(DisplayMode displayMode)
        {
            OblaLio.Commands.ICommand command = OblaLio.SpecialResultsFoundation.Commands.SetDisplayModeCommand.Create(DisplayModeHelper.ToInternal(displayMode));
            OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
        }

        public void SetComponent(ComponentType resultComponent)
        {
            // ShowComponent is constructed directly and takes the converted component as an int.
            OblaLio.SpecialResultsFoundation.Commands.ShowComponent command =
                new OblaLio.SpecialResultsFoundation.Commands.ShowComponent((int)ResultComponentHelper.ToInternal(resultComponent));
            OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// Unlike IsoSurfaceValue and CompositeCenter, the bandwidth setter accepts a value in any
        /// display mode.
        /// </summary>
        public double CompositeBandwidth
        {
            get
            {
                // The stored value is a fraction of 256, so a stored 0.25 reads as 64.
                return ApplicationHelper.Instance.SrCompositeBandwidth * 256.0;
            }
            set
            {
                // Both ends are allowed: 0 stores 0.0 and 256 stores 1.0; 256.5 or -1 throw before
                // anything is written.
                if (value < 0.0 || value > 256.0)
                {
                    throw new InvalidOperationException("Bandwidth should be between 0 and 256.");
                }
                // Example: setting 128 stores 0.5.
                ApplicationHelper.Instance.SrCompositeBandwidth = value / 256.0;
            }
        }

        public double IsoSurfaceValue
        {
            get
            {
                return ApplicationHelper.Instance.SrIsoSurfaceValue * 256.0;
            }
            set
            {
                // The current display mode is read and cast to ScDisplayMode to decide whether an
                // iso-surface value applies.
                OblaLio.SpecialResultsFoundation.Commands.ScDisplayMode displayMode = (OblaLio.SpecialResultsFoundation.Commands.ScDisplayMode) ApplicationHelper.Instance.CurrentSrDisplayMode;

                // Only MaxIntensityProjection and DualIso accept a value; any other mode throws
                // before the range is checked, so in those modes even an out-of-range value
                // reports the rendering-method error.
                if ((displayMode == OblaLio.SpecialResultsFoundation.Commands.ScDisplayMode.MaxIntensityProjection) || (displayMode == OblaLio.SpecialResultsFoundation.Commands.ScDisplayMode.DualIso))
                {
                    if (value < 0.0 || value > 256.0)
                    {
                        throw new System.InvalidOperationException("IsoSurface Value should be between 0 and 256.");
                    }
                    // Scaled like the bandwidth: 64 stores 0.25.
                    ApplicationHelper.Instance.SrIsoSurfaceValue = value / 256.0;
                }
                else
                {
                    throw new System.InvalidOperationException("Rendering method should be Iso-Surface.");
                }
            }
        }

        public double CompositeCenter
        {
            // The getter has no mode check and scales the stored fraction back by 256 in any mode.
            get
            {
                return ApplicationHelper.Instance.SrCompositeCenter * 256.0;
            }
            set
            {
                OblaLio.SpecialResultsFoundation.Commands.ScDisplayMode displayMode = (OblaLio.SpecialResultsFoundation.Commands.ScDisplayMode) ApplicationHelper.Instance.CurrentSrDisplayMode;

                // Only the DualComposite and QuadComposite modes accept a center; in every other
                // mode the setter throws the rendering-method error whatever the value.
                if ((displayMode == OblaLio.SpecialResultsFoundation.Commands.ScDisplayMode.DualComposite) || (displayMode == OblaLio.SpecialResultsFoundation.Commands.ScDisplayMode.QuadComposite))
                {
                    if (value < 0.0 || value > 256.0)
                    {
                        throw new System.InvalidOperationException("Center should be between 0 and 256.");
                    }
                    // Example: 192 stores 0.75.
                    ApplicationHelper.Instance.SrCompositeCenter = value / 256.0;
                }
                else
                {
                    throw new System.InvalidOperationException("Rendering method should be Composite.");
                }
            }
        }
    }
}
