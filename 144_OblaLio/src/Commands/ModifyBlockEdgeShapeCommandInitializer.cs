using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.BlockModeler;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ModifyBlockEdgeShapeCommand: the block edges (as a script selection), the place along
    /// the first edge as a fraction of its length, the segment, the mode, the curve type, automatic split and all
    /// edges.
    /// </summary>
    public class ModifyBlockEdgeShapeCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockEdge> edges;

        public ModifyBlockEdgeShapeCommandInitializer(IInteractionWindow window, ICollection<IBlockEdge> edges, double percent, int segment, EdgeShapeOrLinkEdgeMode modifyMode, HexaEdgeCurveType curveType, bool automatic, bool allEdges, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.edges = edges ?? new List<IBlockEdge>();
            Percent = percent;
            Segment = segment;
            ModifyMode = modifyMode;
            CurveType = curveType;
            Automatic = automatic;
            AllEdges = allEdges;
            BlockEdges = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.edges.Cast<IEvaluation>().ToList());
        }

        /// <summary>The block edges, as the script selects them.</summary>
        public IScriptSelectionObject BlockEdges { get; private set; }

        /// <summary>Where along the first edge the point is, as a fraction of its length.</summary>
        public double Percent { get; private set; }

        public int Segment { get; private set; }

        public EdgeShapeOrLinkEdgeMode ModifyMode { get; private set; }

        public HexaEdgeCurveType CurveType { get; private set; }

        public bool Automatic { get; private set; }

        public bool AllEdges { get; private set; }

        public override ICommand GetCommand()
        {
            Point3D point = Point3D.Origin;
            Vector tangent = Vector.Zero;
            IBlockEdge first = edges.FirstOrDefault(e => e != null && !e.IsDeleted);
            if (first != null)
                BlockingHelper.GetBlockEdgePoint(first, Percent, ref point, ref tangent);
            return new ModifyBlockEdgeShapeCommand(window ?? InteractionWindow.ActiveWindow, edges, point, Segment, ModifyMode, CurveType, Automatic, AllEdges);
        }
    }
}
