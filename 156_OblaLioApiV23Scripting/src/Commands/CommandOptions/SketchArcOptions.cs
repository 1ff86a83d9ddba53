using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Provides options for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchArc(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, SketchArcOptions)">Sketch Arc</see> 
    /// and <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Arc3Pt(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, SketchArcOptions)">Miscellaneous Arc</see> commands.
    /// </summary>
    public class SketchArcOptions
    {
        /// <summary>
        /// Provides an <see cref="ArcSense"/> indicating the direction of the arc.
        /// </summary>
        [LocalizedParameter("ArcSense", "ScriptArcSense")]
        public ArcSense ArcSense { get; set; }
        /// <summary>
        /// Provides default settings for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SketchArc(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, SketchArcOptions)">Sketch Arc</see> 
        /// and <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Arc3Pt(OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, SketchArcOptions)">Miscellaneous Arc</see> commands.
        /// </summary>
        public SketchArcOptions()
        {
            // Normal is the default arc direction; a caller who wants the other direction has to
            // set ArcSense explicitly before passing the options to Sketch Arc or Arc3Pt.
            ArcSense = ArcSense.Normal;
        }
    }
}
