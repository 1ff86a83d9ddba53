using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shells a solid body: the body is hollowed to walls of the offset's thickness (a negative
    /// offset goes inward), with the given faces removed so the shell is open there, or closed
    /// when only the body is given. With createRelationships each wall face and its offset face
    /// get an offset relationship of the wall thickness, so the shell can be thickened later.
    /// </summary>
    public sealed class MakeShellCommand : WindowCommand, ICommand
    {
        private readonly double offset;
        private readonly INominalBody nomBody;
        private readonly ICollection<INominalFace> faces;
        private readonly bool createRelationships;

        /// <summary>A closed shell of the whole body.</summary>
        public MakeShellCommand(IInteractionWindow window, double offset, INominalBody nomBody, bool createRelationships)
            : base(window)
        {
            Argument.IsNotNull("nomBody", nomBody);
            this.offset = offset;
            this.nomBody = nomBody;
            this.faces = new List<INominalFace>();
            this.createRelationships = createRelationships;
        }

        /// <summary>A shell of the faces' body, open at the faces.</summary>
        public MakeShellCommand(IInteractionWindow window, double offset, ICollection<INominalFace> faces, bool createRelationships)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.offset = offset;
            this.faces = faces.ToList();
            this.nomBody = this.faces.Select(f => f.Parent).FirstOrDefault();
            this.createRelationships = createRelationships;
        }

        /// <summary>
        /// Faces can be removed by a shell when there is at least one, none is deleted and all lie
        /// on one closed body.
        /// </summary>
        public static bool ValidateArguments(ICollection<INominalFace> faces)
        {
            if (faces == null || faces.Count == 0 || faces.Any(f => f == null || f.IsDeleted))
                return false;
            INominalBody body = faces.First().Parent;
            return faces.All(f => f.Parent == body) && ValidateArguments(body);
        }

        /// <summary>A body can be shelled when it is a closed solid.</summary>
        public static bool ValidateArguments(INominalBody nomBody)
        {
            return nomBody != null && !nomBody.IsDeleted && nomBody.Form != null && nomBody.Form.Body != null && nomBody.Form.Body.IsClosedBody;
        }

        /// <summary>
        /// The faces selected in the window, when they can be removed by a shell, and the offset
        /// of a wall of the window's minor grid size, inward (negative).
        /// </summary>
        public static bool TryGetArguments(IInteractionWindow window, out double offset, out ICollection<INominalFace> nomFaces)
        {
            offset = 0;
            nomFaces = null;
            if (window == null)
                return false;
            ICollection<INominalFace> selected = window.RootContext.FilterSelection<INominalFace>();
            if (!ValidateArguments(selected))
                return false;
            offset = -window.MinorGridSizeInUserUnits;
            nomFaces = selected;
            return true;
        }

        /// <summary>The body shelled.</summary>
        public INominalBody NomBody
        {
            get { return nomBody; }
        }

        public string Name
        {
            get { return "Shell"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (nomBody == null || nomBody.IsDeleted)
                throw CommandException.Create(Name);
            INominalBody master = Occurrence.GetMaster(nomBody);
            var pierceFaces = faces.Where(f => !f.IsDeleted).Select(f => Occurrence.GetMaster(f).ModelerFace).ToList();

            IDictionary<IFace, IFace> offsetFaces = master.Form.Body.Shell(offset, pierceFaces, new BodyTracker(master), null);
            if (offsetFaces == null || offsetFaces.Count == 0)
                throw CommandException.Create(Name, master);

            if (!createRelationships)
                return;
            foreach (KeyValuePair<IFace, IFace> pair in offsetFaces)
            {
                INominalFace wallFace = master.Form.GetDesignFace(pair.Key);
                INominalFace offsetFace = master.Form.GetDesignFace(pair.Value);
                if (wallFace != null && offsetFace != null && wallFace != offsetFace)
                    OffsetRelationship.Create(master.Parent, wallFace, offsetFace, System.Math.Abs(offset), true, OffsetRelationshipBaseline.First, OffsetRelationshipType.Thickness);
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
