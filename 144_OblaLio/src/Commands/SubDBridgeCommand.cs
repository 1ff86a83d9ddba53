using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Bridges SubD faces: the SubD faces given are taken in pairs (the first with the second, the
    /// third with the fourth...), and the modeler joins the two faces of a pair, both of one SubD
    /// body, with a bridge, changing the body in place. A pair of faces of two bodies, an odd face
    /// left over and items that are no SubD faces (the modeler bridges faces only) change nothing.
    /// </summary>
    public sealed class SubDBridgeCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> selection;

        public SubDBridgeCommand(IInteractionWindow window, ICollection<IEvaluation> selection)
            : base(window)
        {
            this.selection = (selection ?? new List<IEvaluation>()).Where(e => e != null).ToList();
        }

        public string Name
        {
            get { return "Bridge SubD"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalFace> faces = selection.OfType<INominalFace>().Select(f => Occurrence.GetMaster(f))
                .Where(f => !f.IsDeleted && f.ModelerFace is ISubDivFace).ToList();
            for (int i = 0; i + 1 < faces.Count; i += 2)
            {
                INominalBody body = faces[i].Parent;
                if (body != faces[i + 1].Parent || !(body.Form.Body is ISubDivBody))
                    continue;
                DefaultModeler.Modeler.SubDivisionSurfaceBridge(body.Form.Body, faces[i].ModelerFace, faces[i + 1].ModelerFace, new BodyTracker(body));
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
