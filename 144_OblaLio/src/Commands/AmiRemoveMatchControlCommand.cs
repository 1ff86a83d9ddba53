using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Takes faces out of the mesh match controls that hold them; a control left with no face
    /// (on either side) is deleted.
    /// </summary>
    public class AmiRemoveMatchControlCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;

        public AmiRemoveMatchControlCommand(IInteractionWindow window, ICollection<INominalFace> faces)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces.ToList();
        }

        public string Name
        {
            get { return "Remove Match Control"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            RemoveFaces(faces);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>Takes the faces out of their match controls, deleting the controls left empty.</summary>
        internal static void RemoveFaces(IEnumerable<INominalFace> faces)
        {
            foreach (INominalFace face in faces.Where(f => f != null && !f.IsDeleted))
            {
                IAnalysisMeshMatchControl control = AnalysisMeshMatchControl.GetControl(face);
                if (control == null)
                    continue;
                control.RemoveFaces(new List<INominalFace> { face });
                if (control.Faces.Count == 0 && control.LowFaces.Count == 0)
                    control.Delete();
            }
        }
    }
}
