using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Takes faces out of the mapped mesh (face style) controls that hold them; a control left
    /// with no face is deleted.
    /// </summary>
    public class AmiRemoveMapMeshControlCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;

        public AmiRemoveMapMeshControlCommand(IInteractionWindow window, ICollection<INominalFace> faces)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces.ToList();
        }

        public string Name
        {
            get { return "Remove Map Mesh Control"; }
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

        /// <summary>Takes the faces out of their face style controls, deleting the controls left empty.</summary>
        internal static void RemoveFaces(IEnumerable<INominalFace> faces)
        {
            foreach (INominalFace face in faces.Where(f => f != null && !f.IsDeleted))
            {
                IAnalysisMeshFaceStyleControl control = AnalysisMeshFaceStyleControl.GetControl(face);
                if (control == null)
                    continue;
                control.RemoveFaces(new List<INominalFace> { face });
                if (control.Faces.Count == 0)
                    control.Delete();
            }
        }
    }
}
