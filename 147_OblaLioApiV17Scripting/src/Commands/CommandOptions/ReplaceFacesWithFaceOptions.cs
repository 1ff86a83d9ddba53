using OblaLio.Api.V17.Scripting.Selection;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// determines the options for ReplaceFaceCommand
    /// </summary>
    public class ReplaceFacesWithFaceOptions
    {
        /// <summary>
        /// The faces to be replaced
        /// </summary>
        public ISelection TangentFaces { get; set; }

        /// <summary>
        /// Allow multiPatch
        /// </summary>
        public bool AllowMultiPatch { get; set; }

        /// <summary>
        /// Fail if boundary is fillable
        /// </summary>
        public bool FailIfCanFill { get; set; }

        /// <summary>
        /// Final clean up closedloop face
        /// </summary>
        public bool EnforceClosedLoopCheck { get; set; }

        /// <summary>
        /// Constructor for ReplaceFacesWithFaceOptions
        /// </summary>
        public ReplaceFacesWithFaceOptions()
        {
            // A new empty selection is created, never null, so callers can add faces without a
            // null check.
            TangentFaces = new Selection.Selection();
            AllowMultiPatch = false;
            FailIfCanFill = false;
            EnforceClosedLoopCheck = false;
        }
    }
}
