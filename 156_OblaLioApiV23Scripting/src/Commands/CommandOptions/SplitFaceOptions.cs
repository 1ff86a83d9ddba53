using System.Linq;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Provides options for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SplitFace(OblaLio.Api.V23.Scripting.Selection.ISelection, OblaLio.Api.V23.Scripting.Selection.ISelection, OblaLio.Api.V23.Scripting.Selection.ISelection, FaceEdgeSplitter, SplitFaceOptions)">SplitFace</see> 
    /// command.
    /// <para/>
    /// Is also supported by:
    /// <para/>
    /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SplitFaces(OblaLio.Api.V23.Scripting.Selection.ISelection, OblaLio.Api.V23.Scripting.Selection.ISelection, OblaLio.Api.V23.Scripting.Selection.ISelection, FaceEdgeSplitter, SplitFaceOptions)">SplitFaces</see>
    /// </summary>
    public class SplitFaceOptions : CommandOptionsBase
    {
        /// <summary>
        /// Provides an <see cref="IPart"/> indicating which part is considered the "target" when splitting with an edge lying on a plane, such as the datum plane.
        /// </summary>
        [LocalizedParameter("TargetPart", "ScriptTargetPart")]
        public IPart TargetPart { get; set; }
        /// <summary>
        /// Provides a value indicating whether to project a curve from the splitting geometry to the face to split.
        /// </summary>
        [LocalizedParameter("MakeCurves", "ScriptMakeCurves")]
        public bool MakeCurves { get; set; }

        /// <summary>
        /// Provides a value indicating whether to split into approved (cut) (true) or candidate (uncut) (false) regions when presented with quilt ends that cuts with candidate edges.
        /// </summary>
        [LocalizedParameter("SheetMetalRipMode", "ScriptSheetMetalRipMode")]
        public bool SheetMetalRipMode { get; set; }

        /// <summary>
        /// Provides default settings for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SplitFace(OblaLio.Api.V23.Scripting.Selection.ISelection, OblaLio.Api.V23.Scripting.Selection.ISelection, OblaLio.Api.V23.Scripting.Selection.ISelection, FaceEdgeSplitter, SplitFaceOptions)">SplitFace</see> 
        /// command.
        /// Also used by:
        /// <see cref="OblaLio.Api.V23.Scripting.Commands.Current.SplitFaces(OblaLio.Api.V23.Scripting.Selection.ISelection, OblaLio.Api.V23.Scripting.Selection.ISelection, OblaLio.Api.V23.Scripting.Selection.ISelection, FaceEdgeSplitter, SplitFaceOptions)">SplitFaces</see>.
        /// </summary>
        public SplitFaceOptions()
        {
            // TargetPart stays null and SheetMetalRipMode stays false, since only MakeCurves is
            // set here.
            MakeCurves = false;
        }
    }
}
