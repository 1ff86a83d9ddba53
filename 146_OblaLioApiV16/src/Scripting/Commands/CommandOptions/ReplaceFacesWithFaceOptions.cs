/*
 * Holds the scripting settings for the replace-faces-with-face command, with all three flags
 * starting off.
 */
using OblaLio.Api.V16.Scripting.Selection;

#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{

    /// <summary>
    /// Options for ReplaceFacesWithFace command
    /// </summary>
    public class ReplaceFacesWithFaceOptions
    {

        /// <inheritdoc cref="Document.ReplaceFacesWithFaceOptions.TangentFaces"/>
        public ISelection TangentFaces { get; set; }

        /// <inheritdoc cref="Document.ReplaceFacesWithFaceOptions.AllowMultiPatch"/>
        public bool AllowMultiPatch { get; set; }

        /// <inheritdoc cref="Document.ReplaceFacesWithFaceOptions.FailIfCanFill"/>
        public bool FailIfCanFill { get; set; }

        /// <inheritdoc cref="Document.ReplaceFacesWithFaceOptions.EnforceClosedLoopCheck"/>
        public bool EnforceClosedLoopCheck { get; set; }

        /// <summary>
        /// Create an instance of ReplaceFacesWithFaceOptions
        /// </summary>
        public ReplaceFacesWithFaceOptions()
        {
            // TangentFaces starts as a new Selection rather than null, so code reading it on a
            // fresh instance gets an object, and each instance gets its own selection rather than
            // one shared with others.
            TangentFaces = new Scripting.Selection.Selection();
            AllowMultiPatch = false;
            FailIfCanFill = false;
            EnforceClosedLoopCheck = false;
        }
    }
}
