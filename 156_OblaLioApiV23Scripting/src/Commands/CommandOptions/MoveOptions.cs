using OblaLio.Scripting;
namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Provides options for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Move(OblaLio.Api.V23.Scripting.Selection.ISelection, OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, MoveOptions)">Move</see>, 
    /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.MoveX(OblaLio.Api.V23.Scripting.Selection.ISelection, double, MoveOptions)">MoveX</see>, 
    /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.MoveY(OblaLio.Api.V23.Scripting.Selection.ISelection, double, MoveOptions)">MoveY</see> and 
    /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.MoveZ(OblaLio.Api.V23.Scripting.Selection.ISelection, double, MoveOptions)">MoveZ</see> commands.
    /// </summary>
    public class MoveOptions : ModificationOptions
    {
        /// <summary>
        /// Provides a value indicating whether to make a copy of the moved geometry.
        /// </summary>
        [LocalizedParameter("Copy", "ScriptCopy")]
        public bool Copy { get; set; }

        /// <summary>
        /// Provides a value indicating whether to maintain part orientations when moving part occurrences.
        /// </summary>
        [LocalizedParameter("MaintainOrientation", "ScriptMaintainOrientation")]
        public bool MaintainOrientation { get; set; }

        /// <summary>
        /// Provides a value indicating whether instance patterns are to be created when a copy is made.
        /// </summary>
        [LocalizedParameter("CreatePatterns", "ScriptCreatePatterns")]
        public bool CreatePatterns { get; set; }

        /// <summary>
        /// Provides a value indicating whether to detach associated geometry from its frame before performing the move.
        /// </summary>
        [LocalizedParameter("DetachFirst", "ScriptDetachFirst")]
        public bool DetachFirst { get; set; }

        /// <summary>
        /// Provides a value indicating whether to move the wall in the symmetric direction when applying wall thickness.
        /// </summary>
        [LocalizedParameter("MoveSymmetric", "ScriptMoveSymmetric")]
        public bool MoveSymmetric { get; set; }

        /// <summary>
        /// Provides a value indicating whether to keep beam connections fixed when moving beams.
        /// </summary>
        [LocalizedParameter("KeepBeamFixed", "ScriptKeepBeamFixed")]
        public bool KeepBeamFixed { get; set; }

        /// <summary>
        /// Provides a value indicating whether to snap geometry that is associated with dimensions at the source and/or destination of a move to vertices on that dimension.
        /// </summary>
        [LocalizedParameter("SnapAssociatedVertices", "ScriptSnapAssociatedVertices")]
        public bool SnapAssociatedVertices { get; set; }

        /// <summary>
        /// Provides default settings for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Move(OblaLio.Api.V23.Scripting.Selection.ISelection, OblaLio.Api.V23.Geometry.Point, OblaLio.Api.V23.Geometry.Point, MoveOptions)">Move</see>, 
        /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.MoveX(OblaLio.Api.V23.Scripting.Selection.ISelection, double, MoveOptions)">MoveX</see>, 
        /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.MoveY(OblaLio.Api.V23.Scripting.Selection.ISelection, double, MoveOptions)">MoveY</see> and 
        /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.MoveZ(OblaLio.Api.V23.Scripting.Selection.ISelection, double, MoveOptions)">MoveZ</see> commands.
        /// </summary>
        public MoveOptions()
        {
            // Only snapping is on by default. Copy, orientation, patterns, detaching, symmetric
            // move and beam fixing default to false, and the relationship flags stay true from the
            // base class.
            SnapAssociatedVertices = true;
        }
    }
}
