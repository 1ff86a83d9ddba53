using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Read-only query about an existing round face; nothing in the model is changed.
    /// </summary>
    public class RoundInfo
    {
        private RoundInfo()
        {
        }

        /// <summary>
        /// Gets the radius and direction of the round that the given face belongs to.
        /// </summary>
        /// <param name="desFace">The face.</param>
        public static RoundInfoResult Create(DesignFace desFace)
        {
            FilletFace filletFace;
            var ok = FilletFace.GetFilletFace(DesignFace.Unwrap("desFace", desFace).ModelerFace, out filletFace);
            // A face that is not part of a round gives a failed result with radius 0 and IsAlongU
            // false, not an exception.
            return ok
                ? new RoundInfoResult(true, filletFace.Radius, filletFace.IsAlongU)
                : new RoundInfoResult(false, 0, false);
        }
    }
}
