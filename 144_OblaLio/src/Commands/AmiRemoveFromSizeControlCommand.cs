using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Takes edges, faces and beams out of the mesh size controls that hold them; a control left
    /// with nothing is deleted.
    /// </summary>
    public class AmiRemoveFromSizeControlCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> objects;

        public AmiRemoveFromSizeControlCommand(IInteractionWindow window, ICollection<IEvaluation> objects)
            : base(window)
        {
            Argument.IsNotNull("objects", objects);
            this.objects = objects.ToList();
        }

        public string Name
        {
            get { return "Remove from Size Control"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (INominalEdge edge in objects.OfType<INominalEdge>())
            {
                IAnalysisMeshEdgeControl control = AnalysisMeshEdgeControl.GetControl(edge);
                if (control == null)
                    continue;
                control.RemoveEdges(new List<INominalEdge> { edge });
                if (control.Edges.Count == 0)
                    control.Delete();
            }
            foreach (INominalFace face in objects.OfType<INominalFace>())
            {
                IAnalysisMeshFaceControl control = AnalysisMeshFaceControl.GetControl(face);
                if (control == null)
                    continue;
                control.RemoveFaces(new List<INominalFace> { face });
                if (control.Faces.Count == 0)
                    control.Delete();
            }
            foreach (IBeam beam in objects.OfType<IBeam>())
            {
                IAnalysisMeshBeamSizeControl control = AnalysisMeshBeamSizeControl.GetControl(beam);
                if (control == null)
                    continue;
                control.RemoveBeams(new List<IBeam> { beam });
                if (control.Beams.Count == 0)
                    control.Delete();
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
