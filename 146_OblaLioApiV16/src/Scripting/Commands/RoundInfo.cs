using System.Linq;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using OblaLio.Modeler;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// The main class from which the method for information about a fillet is called.
    /// </summary>
    public class RoundInfo
    {
        /// <summary>
        /// Static-only command class; the constructor stays private so it cannot be instantiated.
        /// </summary>
        private RoundInfo()
        {
        }

        /// <summary>
        /// Retrieve information about a fillet on a faceobject
        /// </summary>
        /// <param name="desFace">The faceobject</param>
        /// <returns>The commandresult object</returns>
        public static RoundInfoResult Create(DesignFace desFace)
        {
            FilletFace filletFace;
            // A face that is not a fillet is not an error; it returns success false, radius 0 and
            // IsAlongU false.
            if (!FilletFace.GetFilletFace(DesignFace.Unwrap("desFace", desFace).ModelerFace, out filletFace))
            {
              return new RoundInfoResult(false, 0.0, false);
            }
            return new RoundInfoResult(true, filletFace.Radius, filletFace.IsAlongU);
        }
    }
}
