using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using IdentifyStandardHolesCommand = OblaLio.Commands.IdentifyStandardHolesCommand;

namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary>
    /// A hole that was identified using the "Identify Hole" command, as V23's is written. V18 has no
    /// face wrapper: the faces are the program's own.
    /// </summary>
    public class IdentifiedHole
    {
        /// <summary>
        /// Reference face which was selected by user.
        /// </summary>
        public OblaLio.IDesignFace ReferenceFace { get; set; }

        /// <summary>
        /// List of the faces, that belongs to hole.
        /// </summary>
        public List<OblaLio.IDesignFace> Faces { get; set; }

        /// <summary>
        /// Location of hole.
        /// </summary>
        public OblaLio.Geometry.ParamUV Location { get; set; }

        /// <summary>
        /// Hole options, that were identified on the prior step.
        /// </summary>
        public StandardHolesOptions options { get; set; }

        internal IdentifiedHole(IdentifyStandardHolesCommand.IdentifiedHole intHole)
        {
            this.ReferenceFace = intHole.ReferenceFace;
            this.Faces = intHole.Faces.Cast<OblaLio.IDesignFace>().ToList();
            this.Location = intHole.Location;
            this.options = new StandardHolesOptions(intHole.CreationInfo);
        }

        /// <summary>
        /// Inverse of the internal constructor.
        /// </summary>
        internal static IdentifyStandardHolesCommand.IdentifiedHole GetInternal(IdentifiedHole extHole)
        {
            var intHole = new IdentifyStandardHolesCommand.IdentifiedHole();
            intHole.ReferenceFace = extHole.ReferenceFace as INominalFace;
            intHole.Faces = extHole.Faces.OfType<INominalFace>().ToList();
            intHole.Location = extHole.Location;
            intHole.CreationInfo = extHole.options.GetHoleCreationInfo();
            return intHole;
        }
    }
}
