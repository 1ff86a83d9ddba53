using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gives standard holes new sizes: each hole's faces are removed from its body (the body is
    /// healed over them), its hole object is deleted, and the hole is made again at the same
    /// point of its reference face with the new creation info
    /// (<see cref="CreateStandardHolesCommand.CreateHole"/>).
    /// </summary>
    public sealed class ModifyStandardHolesCommand : WindowCommand, ICommand
    {
        private readonly IDictionary<INominalHole, NominalHoleCreationInfo> holeInfos;

        /// <summary>Every hole gets the same creation info.</summary>
        public ModifyStandardHolesCommand(IInteractionWindow window, ICollection<INominalHole> holes, NominalHoleCreationInfo creationInfo)
            : base(window)
        {
            Argument.IsNotNull("holes", holes);
            holeInfos = new Dictionary<INominalHole, NominalHoleCreationInfo>();
            foreach (INominalHole hole in holes)
            {
                if (hole != null && !holeInfos.ContainsKey(hole))
                    holeInfos.Add(hole, creationInfo);
            }
        }

        /// <summary>Each hole gets its own creation info.</summary>
        public ModifyStandardHolesCommand(IInteractionWindow window, IDictionary<INominalHole, NominalHoleCreationInfo> holeInfos)
            : base(window)
        {
            Argument.IsNotNull("holeInfos", holeInfos);
            this.holeInfos = holeInfos;
        }

        /// <summary>The hole objects made again, once the command has run.</summary>
        public ICollection<INominalHole> ModifiedHoles { get; private set; }

        #region ICommand Members

        public string Name
        {
            get { return Properties.NameResources.Holes; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IDesignContext designContext = GetActiveContext<IDesignContext>();
            var result = new List<INominalHole>();
            foreach (KeyValuePair<INominalHole, NominalHoleCreationInfo> pair in holeInfos)
            {
                INominalHole hole = Occurrence.GetMaster(pair.Key);
                if (hole.IsDeleted || hole.ReferenceFace == null || hole.ReferenceFace.IsDeleted)
                    continue;

                INominalFace referenceFace = Occurrence.GetMaster(hole.ReferenceFace);
                INominalBody nomBody = referenceFace.Parent;
                var location = new CreateStandardHolesCommand.HoleLocation(hole.Point, null, null);
                List<IFace> holeFaces = hole.Faces.Where(f => !f.IsDeleted).Select(f => Occurrence.GetMaster(f).ModelerFace).ToList();

                hole.Delete();
                if (holeFaces.Count > 0 && !nomBody.Form.Body.DeleteFaces(holeFaces, new BodyTracker(nomBody), null))
                    throw CommandException.Create(Name, referenceFace);
                if (referenceFace.IsDeleted)
                    throw CommandException.Create(Name);

                CreateStandardHolesCommand.StandardHoleType holeType;
                if (!CreateStandardHolesCommand.TryGetStandardHoleType(pair.Value, out holeType))
                    holeType = CreateStandardHolesCommand.StandardHoleType.Custom;
                INominalHole newHole = CreateStandardHolesCommand.CreateHole(Window, designContext, referenceFace, location, pair.Value, holeType, true, null);
                if (newHole == null)
                    throw CommandException.Create(Name, referenceFace);
                result.Add(newHole);
            }
            ModifiedHoles = result;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #endregion
    }
}
