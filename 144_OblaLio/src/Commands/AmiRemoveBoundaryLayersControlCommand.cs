using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Takes faces or edges out of the boundary layer (inflation) controls that hold them; a
    /// control left with no face and no edge is deleted.
    /// </summary>
    public class AmiRemoveBoundaryLayersControlCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<INominalEdge> edges;

        public AmiRemoveBoundaryLayersControlCommand(IInteractionWindow window, ICollection<INominalFace> faces)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces.ToList();
            this.edges = new List<INominalEdge>();
        }

        public AmiRemoveBoundaryLayersControlCommand(IInteractionWindow window, ICollection<INominalEdge> edges)
            : base(window)
        {
            Argument.IsNotNull("edges", edges);
            this.faces = new List<INominalFace>();
            this.edges = edges.ToList();
        }

        public string Name
        {
            get { return "Remove Boundary Layers Control"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            Remove(faces, edges);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>Takes the faces and edges out of their boundary layer controls, deleting the controls left empty.</summary>
        internal static void Remove(IEnumerable<INominalFace> faces, IEnumerable<INominalEdge> edges)
        {
            foreach (INominalFace face in faces.Where(f => f != null && !f.IsDeleted))
            {
                IAnalysisMeshBoundaryLayersControl control = AnalysisMeshBoundaryLayersControl.GetControl(face);
                if (control == null)
                    continue;
                control.RemoveFaces(new List<INominalFace> { face });
                DeleteIfEmpty(control);
            }
            foreach (INominalEdge edge in edges.Where(e => e != null && !e.IsDeleted))
            {
                IAnalysisMeshBoundaryLayersControl control = AnalysisMeshBoundaryLayersControl.GetControl(edge);
                if (control == null)
                    continue;
                control.RemoveEdges(new List<INominalEdge> { edge });
                DeleteIfEmpty(control);
            }
        }

        private static void DeleteIfEmpty(IAnalysisMeshBoundaryLayersControl control)
        {
            if (control.Faces.Count == 0 && control.Edges.Count == 0)
                control.Delete();
        }
    }
}
