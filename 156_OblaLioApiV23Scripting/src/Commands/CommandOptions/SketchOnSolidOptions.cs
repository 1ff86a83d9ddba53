using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Provides options for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchEllipse(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, SketchOnSolidOptions)">Sketch Ellipse</see>, 
    /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchPolygon(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, int, SketchOnSolidOptions)">Sketch Polygon</see>, 
    /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchPolygonInscribe(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, int, SketchOnSolidOptions)">Sketch Polygon Inscribed</see>
    /// and <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchPolygonCircumscribe(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, int, SketchOnSolidOptions)">Sketch Polygon Circumscribed</see> commands.
    /// </summary>
    public class SketchOnSolidOptions
    {
        /// <summary>
        /// Provides a value indicating whether to project periodic shape onto solid.
        /// </summary>
        [LocalizedParameter("IsPeriodic", "ScriptIsPeriodic")]
        public bool IsPeriodic { get; set; }
        /// <summary>
        /// Provides default settings for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchEllipse(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, SketchOnSolidOptions)">Sketch Ellipse</see>, 
        /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchPolygon(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, int, SketchOnSolidOptions)">Sketch Polygon</see>, 
        /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchPolygonInscribe(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, int, SketchOnSolidOptions)">Sketch Polygon Inscribed</see>
        /// and <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchPolygonCircumscribe(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, int, SketchOnSolidOptions)">Sketch Polygon Circumscribed</see> commands.
        /// </summary>
        public SketchOnSolidOptions()
        {
            // Periodic projection onto the solid is off unless the caller turns it on.
            IsPeriodic = false;
        }
    }
}
