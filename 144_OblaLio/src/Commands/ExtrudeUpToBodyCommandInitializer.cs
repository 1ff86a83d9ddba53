using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a pull of faces up to a target (an ExtrudeUpToBodyCommand) in the active
    /// window. The parameters keep the names the V16 script calls them by: selectedEdges are the
    /// datums picked with the faces (they move with the pull), keepFaces the edges that split the
    /// faces, and performMerge the symmetric pull (V17-V23 pass their PullSymmetric option there, and
    /// the script generators record it as such).
    /// </summary>
    public class ExtrudeUpToBodyCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;

        /// <summary>
        /// upToSelection: the target, as picked (its first point is the one used); wasDirectionSpecified:
        /// the faces go along direction (else each along its normal).
        /// </summary>
        public ExtrudeUpToBodyCommandInitializer(IRootContext parentContext, ICollection<SelectionPoint> selectedFaces, ICollection<SelectionPoint> upToSelection,
            ICollection<SelectionPoint> selectedEdges, Direction direction, bool wasDirectionSpecified, ExtrudeType extrudeType,
            GeometryCommandOptions geometryCommandOptions, ICollection<SelectionPoint> keepFaces, bool copy, bool performMerge, ICommandInfo commandInfo = null)
            : base(true, commandInfo)
        {
            context = parentContext;
            SelectedExtrudeFaces = selectedFaces == null ? new List<SelectionPoint>() : selectedFaces.ToList();
            UptoSelectionPoints = upToSelection == null ? new List<SelectionPoint>() : upToSelection.ToList();
            PassengersSelectionPoints = selectedEdges == null ? new List<SelectionPoint>() : selectedEdges.ToList();
            SplitEdgesSelectionPoints = keepFaces == null ? new List<SelectionPoint>() : keepFaces.ToList();
            Direction = direction;
            WasDirectionSpecified = wasDirectionSpecified;
            Op = extrudeType;
            CommandOptions = geometryCommandOptions;
            CopyFaces = copy;
            ExtrudeBothSides = performMerge;
            Name = "Extrude Up To";
        }

        /// <summary>The faces pulled, as picked.</summary>
        public ICollection<SelectionPoint> SelectedExtrudeFaces { get; private set; }

        /// <summary>The target, as picked.</summary>
        public ICollection<SelectionPoint> UptoSelectionPoints { get; private set; }

        /// <summary>The datums picked with the faces; they move with the pull.</summary>
        public ICollection<SelectionPoint> PassengersSelectionPoints { get; private set; }

        /// <summary>The edges that split the faces pulled.</summary>
        public ICollection<SelectionPoint> SplitEdgesSelectionPoints { get; private set; }

        public Direction Direction { get; private set; }

        public bool WasDirectionSpecified { get; private set; }

        public ExtrudeType Op { get; private set; }

        public GeometryCommandOptions CommandOptions { get; private set; }

        public bool CopyFaces { get; private set; }

        /// <summary>Whether the pull goes to both sides (symmetric).</summary>
        public bool ExtrudeBothSides { get; private set; }

        public override ICommand GetCommand()
        {
            IRootContext rootContext = InteractionWindow.ActiveWindow != null ? InteractionWindow.ActiveWindow.RootContext : context;
            return new ExtrudeUpToBodyCommand(rootContext,
                SelectedExtrudeFaces.Select(p => p.Target).OfType<INominalFace>().ToList(),
                UptoSelectionPoints, Op, CommandOptions,
                SplitEdgesSelectionPoints.Select(p => p.Target).OfType<INominalEdge>().ToList(),
                PassengersSelectionPoints.Select(p => p.Target).Where(e => e != null).ToList(),
                Direction, WasDirectionSpecified, false, ExtrudeBothSides, CopyFaces, new PullResults());
        }
    }
}
