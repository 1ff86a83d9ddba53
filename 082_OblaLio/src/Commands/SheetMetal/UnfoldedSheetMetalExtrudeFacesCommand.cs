using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Pulls faces of an unfolded (flat) sheet metal part along a direction, as the pull tool's
    /// extrude on such a part does: the faces are swept by the distance and the sweep joins the
    /// sheet or cuts it as the pull goes out of or into it (ExtrudeFacesCommand.Extrude with no
    /// extrude type chosen).
    /// </summary>
    public class UnfoldedSheetMetalExtrudeFacesCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly ICollection<INominalFace> faces;
        private readonly Direction direction;
        private readonly double distance;
        private readonly GeometryCommandOptions options;
        private readonly PullResults pullResults;

        public UnfoldedSheetMetalExtrudeFacesCommand(IRootContext context, ICollection<INominalFace> faces, Direction direction, double distance,
            GeometryCommandOptions options, PullResults pullResults)
        {
            Argument.IsNotNull("faces", faces);
            this.context = context;
            this.faces = faces.ToList();
            this.direction = direction;
            this.distance = distance;
            this.options = options;
            this.pullResults = pullResults ?? new PullResults();
        }

        /// <summary>The bodies and faces the pull made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        public string Name
        {
            get { return "Extrude Faces"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (Accuracy.LengthIsZero(distance))
                return;
            bool snapped;
            if (!ExtrudeFacesCommand.Extrude(context.GetActiveContext<IDesignContext>(), faces, new List<INominalEdge>(), direction, distance, null,
                    ExtrudeType.None, false, pullResults, out snapped))
                throw CommandException.Create(Name);

            if (options != null && options.Select && context is IHasSelection)
            {
                var selection = pullResults.NominalFaces.Where(f => !f.IsDeleted).Cast<IEvaluation>().ToList();
                if (selection.Count > 0)
                    ((IHasSelection)context).Selection = selection;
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
