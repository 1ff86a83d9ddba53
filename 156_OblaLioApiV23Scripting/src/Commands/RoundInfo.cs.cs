using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// This is a utility class for getting constant Round Results for a body.
    /// </summary>
    public class RoundInfo
    {
        RoundInfo()
        {
        }

        /// <summary>
        /// Create a <see cref="RoundInfoResult"/> for a constant fillet face.
        /// </summary>
        /// <param name="desFace"><see cref="DesignFace"/> that is constant radius round face.</param>
        /// <returns><see cref="RoundInfoResult"/>.</returns>
        public static RoundInfoResult Create(DesignFace desFace)
        {
            OblaLio.Modeler.FilletFace result;
            // Success only when the modeler recognises the face as a fillet face. Otherwise a
            // failed result is returned, with no radius or direction.
            if (OblaLio.Modeler.FilletFace.GetFilletFace(DesignFace.Unwrap("desFace", desFace).ModelerFace, out result))
            {
                return new RoundInfoResult(true, result.Radius, result.IsAlongU);
            }
            return new RoundInfoResult(false);
        }
    }
}
