using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using IdentifyStandardHolesCommand = OblaLio.Commands.IdentifyStandardHolesCommand;
using StandardHolesOptions = OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// This class is used to represent a hole, that was identified using the "Identify Hole" command.
    /// </summary>
    public class IdentifiedHole
    {
        /// <summary>
        /// Reference face which was selected by user.
        /// </summary>
        public IDesignFace ReferenceFace { get; set; }
        /// <summary>
        /// List of the faces, that belongs to hole.
        /// </summary>
        public List<IDesignFace> Faces { get; set; }
        /// <summary>
        /// Location of hole.
        /// </summary>
        public PointUV Location { get; set; }
        /// <summary>
        /// Hole options, that were identified on the prior step.
        /// </summary>
        public StandardHolesOptions options { get; set; }

        /// <summary>
        /// Copies the references as given; Faces is shared with the caller, not copied.
        /// </summary>
        private IdentifiedHole(IDesignFace ReferenceFace, List<IDesignFace> Faces, PointUV Location, StandardHolesOptions options)
        {
            this.ReferenceFace = ReferenceFace;
            this.Faces = Faces;
            this.Location = Location;
            this.options = options;
        }

        /// <summary>
        /// Wraps a modeller hole for scripts; UV location and creation info are rebuilt as new
        /// script-layer objects.
        /// </summary>
        internal IdentifiedHole(IdentifyStandardHolesCommand.IdentifiedHole intHole)
        {
            this.ReferenceFace = DesignFace.Wrap(intHole.ReferenceFace);
            this.Faces = intHole.Faces.Select(e => DesignFaceGeneral.Wrap(e)).ToList();
            this.Location = new PointUV(intHole.Location.U, intHole.Location.V);
            this.options = new StandardHolesOptions(intHole.CreationInfo);
        }

        /// <summary>
        /// Inverse of the internal constructor. ReferenceFace, Faces, Location and options must all
        /// be set, since each is read without a null check.
        /// </summary>
        internal static IdentifyStandardHolesCommand.IdentifiedHole GetInternal(IdentifiedHole extHole)
        {
            var intHole = new IdentifyStandardHolesCommand.IdentifiedHole();
            var thisReferenceFace = extHole.ReferenceFace;
            // The "refFace" and "e" strings are the names passed to Unwrap.
            intHole.ReferenceFace = DesignFaceGeneral.Unwrap(@"refFace", thisReferenceFace);
            var thisFaces = extHole.Faces;
            intHole.Faces = thisFaces.Select(e => DesignFaceGeneral.Unwrap(@"e", e)).ToList();
            var thisLocation = extHole.Location;
            intHole.Location = new OblaLio.Geometry.ParamUV(thisLocation.U, thisLocation.V);
            intHole.CreationInfo = extHole.options.GetHoleCreationInfo();
            return intHole;
        }
    }
}
