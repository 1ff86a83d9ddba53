using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Provides options for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchPolygon(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, int, SketchPolygonOptions)">Sketch Polygon</see>, 
    /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchPolygonInscribe(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, int, SketchPolygonOptions)">Sketch Polygon Inscribed</see>
    /// and <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchPolygonCircumscribe(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, int, SketchPolygonOptions)">Sketch Polygon Circumscribed</see> commands.
    /// </summary>
    public class SketchPolygonOptions
    {
        /// <summary>
        /// Provides a value indicating the parameter at which to start taking the polygon.
        /// </summary>
        [ValueParameter("StartParam", ScriptValueType.Angle, -double.MaxValue, double.MaxValue, true, "ScriptStartParam")]
        public double StartParam { get; set; }
        /// <summary>
        /// Provides a value indicating the parameter at which to stop taking the polygon
        /// </summary>
        [ValueParameter("EndParam", ScriptValueType.Angle, -double.MaxValue, double.MaxValue, true, "ScriptEndParam")]
        public double EndParam { get; set; }
        /// <summary>
        /// Provides default settings for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchPolygon(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, int, SketchPolygonOptions)">Sketch Polygon</see>, 
        /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchPolygonInscribe(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, int, SketchPolygonOptions)">Sketch Polygon Inscribed</see>
        /// and <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchPolygonCircumscribe(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, int, SketchPolygonOptions)">Sketch Polygon Circumscribed</see> commands.
        /// </summary>
        public SketchPolygonOptions()
        {
            // The start parameter is an angle in radians, and the script accepts any double.
            StartParam = 0;
            // With a start of 0, the default end of 6.28 radians covers just under one full turn,
            // which is 2π or about 6.2832.
            EndParam = 6.28;
        }
    }
}
