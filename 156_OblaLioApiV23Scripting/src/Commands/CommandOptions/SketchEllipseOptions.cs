using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Provides options for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchEllipse(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, SketchEllipseOptions)">Sketch Ellipse</see>
    /// command.
    /// </summary>
    public class SketchEllipseOptions
    {
        /// <summary>
        /// Provides a value indicating the parameter at which to start taking the ellipse.
        /// </summary>
        [ValueParameter("StartParam", ScriptValueType.Angle, -double.MaxValue, double.MaxValue, true, "ScriptStartParam")]
        public double StartParam { get; set; }
        /// <summary>
        /// Provides a value indicating the parameter at which to stop taking the ellipse
        /// </summary>
        [ValueParameter("EndParam", ScriptValueType.Angle, -double.MaxValue, double.MaxValue, true, "ScriptEndParam")]
        public double EndParam { get; set; }
        /// <summary>
        /// Provides default settings for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchEllipse(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, SketchEllipseOptions)">Sketch Ellipse</see>
        /// command.
        /// </summary>
        public SketchEllipseOptions()
        {
            // The parameters are angles in radians, and the script accepts any double in them.
            StartParam = 0;
            // The default sweep runs from 0 to 6.28 radians, which is close to a whole ellipse.
            EndParam = 6.28;
        }
    }
}
