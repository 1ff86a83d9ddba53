using System.Collections.Generic;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Doubles walls of a folded sheet metal part: at each chosen end edge that borders a chosen
    /// wall face, the sheet is folded back flat onto the wall (a closed hem along the edge, inside
    /// the part, with the default bend relief).
    /// </summary>
    public sealed class CreateSheetMetalDoubleWallCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<INominalEdge> edges;

        /// <summary>faces holds the walls (the tool's primary selection), edges their end edges (the secondary selection).</summary>
        public CreateSheetMetalDoubleWallCommand(IInteractionWindow window, ICollection<IEvaluation> faces, ICollection<IEvaluation> edges)
            : base(window)
        {
            this.faces = (faces ?? new List<IEvaluation>()).OfType<INominalFace>().ToList();
            this.edges = (edges ?? new List<IEvaluation>()).OfType<INominalEdge>().ToList();
        }

        /// <summary>The hem that doubles the walls, once the command has run.</summary>
        public ISheetMetalHem Hem { get; private set; }

        public string Name
        {
            get { return "Double Wall"; }
        }

        public void Prepare()
        {
            if (faces.Count == 0 || edges.Count == 0)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            List<IEvaluation> wallEdges = edges.Where(e => !e.IsDeleted && e.Faces.Any(f => faces.Contains(f))).Cast<IEvaluation>().ToList();
            if (!CreateSheetMetalHemCommand.IsValidSelection(wallEdges))
                throw CommandException.Create(Name);

            Hem = CreateSheetMetalHemCommand.CreateHem(wallEdges, null, null, SheetMetalHemType.Closed, null, HemCreationOption.Inside,
                SheetMetalCommandHelper.DefaultBendReliefType);
            if (Hem == null)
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
