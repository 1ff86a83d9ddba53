using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes the slice surfaces the split body tool previewed into surface bodies: each section
    /// sheet (or only its faces that were picked) is copied, placed by its transform, and becomes a
    /// body of the part of the body it slices, beside that body, which is left whole.
    /// </summary>
    public sealed class CreatSplitSurfacesCommand : WindowCommand, ICommand
    {
        private readonly IDictionary<ISolidBody, Matrix> transforms;
        private readonly IDictionary<ISolidBody, INominalBody> sectionToNomBody;
        private readonly ICollection<IFace> faces;
        private readonly List<INominalBody> createdBodies = new List<INominalBody>();

        /// <summary>
        /// transforms places each section sheet in world space; sectionToNomBody gives the body
        /// each section slices; faces, when not null, are the section faces picked (only they
        /// become surfaces).
        /// </summary>
        public CreatSplitSurfacesCommand(IInteractionWindow window, IDictionary<ISolidBody, Matrix> transforms,
            IDictionary<ISolidBody, INominalBody> sectionToNomBody, ICollection<IFace> faces)
            : base(window)
        {
            Argument.IsNotNull("transforms", transforms);
            Argument.IsNotNull("sectionToNomBody", sectionToNomBody);
            this.transforms = transforms;
            this.sectionToNomBody = sectionToNomBody;
            this.faces = faces;
        }

        /// <summary>Runs the command.</summary>
        public static bool Execute(IInteractionWindow window, IDictionary<ISolidBody, Matrix> transforms,
            IDictionary<ISolidBody, INominalBody> sectionToNomBody, ICollection<IFace> faces)
        {
            return Session.Current.ExecuteCommand(new CreatSplitSurfacesCommand(window, transforms, sectionToNomBody, faces));
        }

        /// <summary>The surface bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies
        {
            get { return createdBodies; }
        }

        public string Name
        {
            get { return "Create Split Surfaces"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            createdBodies.Clear();
            foreach (KeyValuePair<ISolidBody, Matrix> pair in transforms)
            {
                ISolidBody section = pair.Key;
                INominalBody nomBody;
                if (section == null || !sectionToNomBody.TryGetValue(section, out nomBody) || nomBody == null || nomBody.IsDeleted)
                    continue;

                ISolidBody surface;
                if (faces == null)
                    surface = section.Copy();
                else
                {
                    List<IFace> picked = section.Faces.Where(f => faces.Contains(f)).ToList();
                    if (picked.Count == 0)
                        continue;
                    surface = section.CopyFaces(picked);
                }
                if (surface == null)
                    continue;

                // The sheet is placed in world space by its transform, then taken into the master
                // space of the part of the body it slices.
                Matrix fromMaster = TransformOcc.GetTransformFromMaster(nomBody);
                Matrix toMaster = fromMaster == Matrix.Identity ? pair.Value : fromMaster.Inverse * pair.Value;
                if (toMaster != null && toMaster != Matrix.Identity)
                    surface.Transform(toMaster);
                createdBodies.Add(NominalBody.Create(Occurrence.GetMaster(nomBody).Parent, surface));
            }
            if (createdBodies.Count == 0)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
