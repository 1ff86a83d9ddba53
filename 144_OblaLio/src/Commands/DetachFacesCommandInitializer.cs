using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a DetachFacesCommand in the active window: the faces detached into a
    /// new body, or, when no face is given, the bodies whose faces each become a body.
    /// </summary>
    public class DetachFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        public DetachFacesCommandInitializer(ICollection<INominalFace> nomFaces, ICollection<INominalBody> nomBodies, ICommandInfo info = null)
            : base(true, info)
        {
            NomFaces = nomFaces == null ? new List<INominalFace>() : nomFaces.ToList();
            NomBodies = nomBodies == null ? new List<INominalBody>() : nomBodies.ToList();
        }

        /// <summary>The faces detached.</summary>
        public ICollection<INominalFace> NomFaces { get; private set; }

        /// <summary>The bodies whose faces are each detached.</summary>
        public ICollection<INominalBody> NomBodies { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (NomFaces.Count > 0)
                return new DetachFacesCommand(window, NomFaces, false);
            return new DetachFacesCommand(window, NomBodies, false);
        }
    }
}
