using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the ReplaceFacesWithFace command script Run
    /// </summary>
    public class ReplaceFacesWithFaceResult : CommandResult
    {
        /// <summary>
        /// <see cref="IDesignFace"/> that was either created by combining the selected and created faces.
        /// Or that was created alone and some of the selected faces were not continuous.
        /// </summary>
        /// <remarks>
        /// <para>Will be null if the command failed to create any new faces.</para>
        /// <para>Check BodyResult for more information.</para>
        /// </remarks>
        public IDesignFace CreatedFaces { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReplaceFacesWithFaceResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="subject">The created faces, if the command succeeded.</param>
        public ReplaceFacesWithFaceResult(bool success, INominalFace? subject = null)
            : base(success)
        {
            // CreatedFaces is set only when a face was produced; otherwise it stays null, even
            // though the result holds a single face.
            if (subject != null)
            {
                // The nominal face is wrapped into the script-facing IDesignFace so scripts can
                // use it.
                CreatedFaces = DesignFaceGeneral.Wrap(subject);
            }
        } // end Constructor
    } // end ReplaceFacesWithFaceResult
} // end OblaLio.Api.V16.Scripting.Commands.CommandResults namespace
