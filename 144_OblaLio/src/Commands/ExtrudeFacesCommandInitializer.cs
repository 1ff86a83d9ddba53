using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a pull of faces (an ExtrudeFacesCommand) in the active window: the faces,
    /// split edges and datums picked, the offset mode, direction and distance, the surface the faces
    /// end on, extrude type, geometry options, copy, symmetric and forced extrude; for the script,
    /// how the pull was given (MethodId: 1 a direction and length, 2 a length on screen, 3 along a
    /// secondary selection) and whether the length came from a ruler dimension.
    /// </summary>
    public class ExtrudeFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;

        /// <summary>
        /// secondarySelection, when given, is what the direction was taken from (MethodId 3).
        /// </summary>
        public ExtrudeFacesCommandInitializer(IRootContext parentContext, ICollection<SelectionPoint> selectedFaces, ICollection<SelectionPoint> selectedEdges,
            ICollection<SelectionPoint> selectedPlanes, OffsetMode offset, Direction direction, double distance, ISurface extrusionSurface,
            ExtrudeType extrudeType, GeometryCommandOptions geometryCommandOptions, bool copy, bool pullSymmetric, bool forceExtrudeDoAsExtrude,
            ICommandInfo commandInfo = null, ICollection<IEvaluation> secondarySelection = null)
            : base(true, commandInfo)
        {
            context = parentContext;
            FaceSelectionPoints = selectedFaces == null ? new List<SelectionPoint>() : selectedFaces.ToList();
            SplitEdgesSelectionPoints = selectedEdges == null ? new List<SelectionPoint>() : selectedEdges.ToList();
            PassengersSelectionPoints = selectedPlanes == null ? new List<SelectionPoint>() : selectedPlanes.ToList();
            OffsetMode = offset;
            Direction = direction;
            Length = distance;
            ExtrusionSurface = extrusionSurface;
            Op = extrudeType;
            CommandOptions = geometryCommandOptions;
            Copy = copy;
            ExtrudeBothSides = pullSymmetric;
            ForceDoAsExtrude = forceExtrudeDoAsExtrude;
            MethodId = secondarySelection == null ? 1 : 3;
            Name = "Extrude Faces";

            if (Session.Current.ScriptingContext != null)
            {
                var points = FaceSelectionPoints.Concat(SplitEdgesSelectionPoints).Concat(PassengersSelectionPoints).Cast<ISelectionPoint>().ToList();
                Selection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(points, null, false);
                if (secondarySelection != null)
                    SecondarySelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(
                        secondarySelection.Select(e => (ISelectionPoint)new SelectionPoint(e)).ToList(), null, false);
            }
        }

        /// <summary>The faces pulled, as picked.</summary>
        public ICollection<SelectionPoint> FaceSelectionPoints { get; private set; }

        /// <summary>The edges that split the faces pulled, as picked.</summary>
        public ICollection<SelectionPoint> SplitEdgesSelectionPoints { get; private set; }

        /// <summary>The datums picked with the faces; they move with the pull.</summary>
        public ICollection<SelectionPoint> PassengersSelectionPoints { get; private set; }

        /// <summary>The faces, edges and datums picked, for the script.</summary>
        public IScriptSelectionObject Selection { get; private set; }

        /// <summary>What the direction was taken from (MethodId 3), for the script; else null.</summary>
        public IScriptSelectionObject SecondarySelection { get; private set; }

        /// <summary>How the pull was given: 1 a direction and length, 2 a length on screen, 3 along a secondary selection.</summary>
        public int MethodId { get; set; }

        public OffsetMode OffsetMode { get; private set; }

        public Direction Direction { get; private set; }

        /// <summary>The distance pulled.</summary>
        public double Length { get; private set; }

        /// <summary>The surface the pulled faces end on, or null.</summary>
        public ISurface ExtrusionSurface { get; private set; }

        public ExtrudeType Op { get; private set; }

        public GeometryCommandOptions CommandOptions { get; private set; }

        public bool Copy { get; private set; }

        /// <summary>Whether the pull goes to both sides (symmetric).</summary>
        public bool ExtrudeBothSides { get; private set; }

        public bool ForceDoAsExtrude { get; private set; }

        /// <summary>Whether the length came from a ruler dimension to ReferenceEval.</summary>
        public bool DimensionDriven { get; set; }

        /// <summary>The ruler dimension's value, when DimensionDriven.</summary>
        public double Dimension { get; set; }

        /// <summary>What the ruler dimension measured from, when DimensionDriven.</summary>
        public IEvaluation ReferenceEval { get; set; }

        public override ICommand GetCommand()
        {
            IRootContext rootContext = InteractionWindow.ActiveWindow != null ? InteractionWindow.ActiveWindow.RootContext : context;
            return new ExtrudeFacesCommand(rootContext, FaceSelectionPoints, SplitEdgesSelectionPoints, PassengersSelectionPoints, OffsetMode, Direction,
                Length, ExtrusionSurface, Op, CommandOptions, Copy, ExtrudeBothSides, new PullResults())
            {
                ForceDoAsExtrude = ForceDoAsExtrude
            };
        }
    }
}
