using System.Collections.Generic;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Turns the edges where a shelled protrusion meets the rest of a sheet metal body into sheet
    /// metal: each sharp edge becomes a cylindrical bend of the sheet's inner radius with the
    /// default bend relief, and the corners at the edges' ends get a corner relief of the default
    /// type (a 2D corner when create2DCorners). The changed bodies go into the pull results.
    /// </summary>
    public sealed class ShellSheetMetalCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalEdge> edges;
        private readonly GeometryCommandOptions options;
        private readonly PullResults pullResults;
        private readonly bool create2DCorners;

        public ShellSheetMetalCommand(IInteractionWindow window, ICollection<INominalEdge> edges, GeometryCommandOptions options, PullResults pullResults, bool create2DCorners)
            : base(window)
        {
            Argument.IsNotNull("edges", edges);
            this.edges = edges;
            this.options = options;
            this.pullResults = pullResults ?? new PullResults();
            this.create2DCorners = create2DCorners;
        }

        /// <summary>The geometry options the shell tool gave.</summary>
        public GeometryCommandOptions Options
        {
            get { return options; }
        }

        public string Name
        {
            get { return "Shell Sheet Metal"; }
        }

        public void Prepare()
        {
            if (edges.Count == 0)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            var bends = new List<ISheetMetalJunction>();
            var bodies = new List<INominalBody>();
            foreach (IGrouping<ISheetMetalBehavior, INominalEdge> group in edges.Where(e => e != null && !e.IsDeleted)
                .GroupBy(e => SheetMetalBehavior.GetBehavior(e)).ToList())
            {
                if (group.Key == null)
                    continue;
                bodies.AddRange(group.Select(e => e.Parent).Distinct());
                bends.AddRange(CreateSheetMetalJunctionCommand.CreateCylindricalBends(group.Key, group.ToList(),
                    SheetMetalCommandHelper.DefaultBendReliefType, SheetMetalCommandHelper.GetDefaultInnerBendRadius(group.Key)));
            }
            if (bends.Count == 0)
                throw CommandException.Create(Name);

            SheetMetalCornerReliefType cornerReliefType = SheetMetalHelper.ConvertCornerReliefEnumFromSettings(UserSettings.Default.SheetMetalSettings.DefaultCornerReliefType);
            var doneCorners = new List<ICollection<INominalFace>>();
            foreach (ISheetMetalJunction bend in bends.Where(b => !b.IsDeleted))
            {
                INominalEdge bendEdge = bend.FirstEdge == null ? null : bend.FirstEdge.GetOneNominalEdge();
                if (bendEdge == null || bendEdge.IsDeleted)
                    continue;
                foreach (IEdgePoint point in bendEdge.GetEndPoints())
                {
                    if (point == null || point.IsDeleted)
                        continue;
                    ICollection<INominalFace> cornerFaces = SheetMetalCornerGeometry.GetCornerFaces(point);
                    if (SheetMetalCornerGeometry.GetCornerBends(cornerFaces).Count < 2 ||
                        doneCorners.Any(c => c.Count == cornerFaces.Count && c.All(cornerFaces.Contains)))
                        continue;
                    doneCorners.Add(cornerFaces);
                    var info = new SheetMetalCornerReliefInfo(cornerReliefType, SheetMetalReliefReferenceType.Corner);
                    SheetMetalCornerRelief.Create(bend.Parent, SheetMetalScalingOptions.None, info, cornerFaces, create2DCorners);
                }
            }

            foreach (INominalBody body in bodies.Where(b => !b.IsDeleted))
                pullResults.AddBody(body);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
