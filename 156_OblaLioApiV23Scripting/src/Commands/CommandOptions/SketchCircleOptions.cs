using OblaLio.Scripting;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Provides options for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchCircle(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, SketchCircleOptions)">Sketch Circle</see>, 
    /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchCircle(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.DirectionUV, double, SketchCircleOptions)">Sketch Circle Center and Radius</see>, 
    /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Circle2Pt(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, SketchCircleOptions)">Miscellaneous Circle</see> 
    /// and <see cref="OblaLio.Api.V23.Scripting.Commands.Current.CircleCenRad(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.DirectionUV, double, SketchCircleOptions)">Miscellaneous Circle Center and Radius</see> commands.
    /// </summary>
    public class SketchCircleOptions
    {
        /// <summary>
        /// Provides a <see cref="DirectionUV"/> indicating the local x-axis of the circle's plane.
        /// </summary>
        [LocalizedParameter("DirU", "ScriptDirU")]
        public DirectionUV DirU { get; set; }
        /// <summary>
        /// Provides a <see cref="DirectionUV"/> indicating the local y-axis of the circle's plane.
        /// </summary>
        [LocalizedParameter("DirV", "ScriptDirV")]
        public DirectionUV DirV { get; set; }
        /// <summary>
        /// Provides a value indicating the parameter at which to start taking the arc.
        /// </summary>
        [ValueParameter("StartParam", ScriptValueType.Angle, -double.MaxValue, double.MaxValue, true, "ScriptStartParam")]
        public double StartParam { get; set; }
        /// <summary>
        /// Provides a value indicating the parameter at which to stop taking the arc
        /// </summary>
        [ValueParameter("EndParam", ScriptValueType.Angle, -double.MaxValue, double.MaxValue, true, "ScriptEndParam")]
        public double EndParam { get; set; }
        /// <summary>
        /// Provides default settings for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchCircle(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, SketchCircleOptions)">Sketch Circle</see>, 
        /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchCircle(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.DirectionUV, double, SketchCircleOptions)">Sketch Circle Center and Radius</see>, 
        /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Circle2Pt(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, SketchCircleOptions)">Miscellaneous Circle</see> 
        /// and <see cref="OblaLio.Api.V23.Scripting.Commands.Current.CircleCenRad(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.DirectionUV, double, SketchCircleOptions)">Miscellaneous Circle Center and Radius</see> commands.
        /// </summary>
        public SketchCircleOptions()
        {
            // The plane axes default to the standard U and V directions. Either one can be
            // replaced on its own, without changing the other.
            DirU = DirectionUV.DirU;
            DirV = DirectionUV.DirV;
            // The parameters are angles in radians, and the script accepts any double in them.
            StartParam = 0;
            // With the start at 0, an end of 6.28 radians sweeps just under one full turn of 2π,
            // which is about 6.2832, so the default gives close to a whole circle. A smaller end
            // value gives an arc.
            EndParam = 6.28;
        }
    }
}
