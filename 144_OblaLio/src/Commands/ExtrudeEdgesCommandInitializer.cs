using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a pull of edges and sketch curves (an ExtrudeEdgesCommand) in the active
    /// window: the edges and curves picked, where the pull starts, its direction and distance,
    /// symmetric, copy, natural extend and extrude type; for the script, how the pull was given
    /// (MethodId: 1 a location and direction, 2 along helper faces, 3 along a secondary selection,
    /// 4 normal to a plane, 7 a secondary selection on screen) and whether the distance came from a
    /// ruler dimension.
    /// </summary>
    public class ExtrudeEdgesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;

        public ExtrudeEdgesCommandInitializer(IRootContext context, Point3D location, Direction direction, ICollection<SelectionPoint> edges,
            ICollection<SelectionPoint> curves, double distance, bool symmetric, bool copy, ExtrudeType extrudeType, ICommandInfo info = null)
            : this(context, location, direction, edges, curves, distance, symmetric, copy, false, extrudeType, info)
        {
        }

        public ExtrudeEdgesCommandInitializer(IRootContext context, Point3D location, Direction direction, ICollection<SelectionPoint> edges,
            ICollection<SelectionPoint> curves, double distance, bool symmetric, bool copy, bool naturalExtension, ExtrudeType extrudeType,
            ICommandInfo info = null)
            : base(true, info)
        {
            this.context = context;
            Location = location;
            ExtrudeDirection = direction;
            InputEdges = edges == null ? new List<SelectionPoint>() : edges.ToList();
            SketchCurves = curves == null ? new List<SelectionPoint>() : curves.ToList();
            Height = distance;
            ExtrudeSymmetric = symmetric;
            CopyEdgeCurves = copy;
            NaturalExtension = naturalExtension;
            Op = extrudeType;
            MethodId = 1;
            HelperFaces = new List<IEvaluation>();
            Name = "Extrude Edges";
        }

        /// <summary>The edges pulled, as picked.</summary>
        public ICollection<SelectionPoint> InputEdges { get; private set; }

        /// <summary>The sketch curves pulled, as picked.</summary>
        public ICollection<SelectionPoint> SketchCurves { get; private set; }

        /// <summary>Where the pull starts.</summary>
        public Point3D Location { get; private set; }

        public Direction ExtrudeDirection { get; private set; }

        /// <summary>The distance pulled.</summary>
        public double Height { get; private set; }

        public bool ExtrudeSymmetric { get; private set; }

        /// <summary>Whether the edges are copied (the surfaces made stay bodies of their own).</summary>
        public bool CopyEdgeCurves { get; private set; }

        public bool NaturalExtension { get; private set; }

        public ExtrudeType Op { get; private set; }

        /// <summary>How the pull was given: 1 a location and direction, 2 along helper faces, 3 along a secondary selection, 4 normal to a plane, 7 a secondary selection on screen.</summary>
        public int MethodId { get; set; }

        /// <summary>The faces the direction was taken along (MethodId 2).</summary>
        public ICollection<IEvaluation> HelperFaces { get; set; }

        /// <summary>What the direction was taken from (MethodId 3 and 7), for the script; else null.</summary>
        public IScriptSelectionObject SecondarySelection { get; set; }

        /// <summary>Whether the distance came from a ruler dimension to the reference.</summary>
        public bool DimensionDriven { get; set; }

        /// <summary>The ruler dimension's value, when DimensionDriven.</summary>
        public double Dimension { get; set; }

        /// <summary>What the ruler dimension measured from, for the script.</summary>
        public IScriptSelectionObject Reference { get; set; }

        /// <summary>What the ruler dimension measured from.</summary>
        public IEvaluation ReferenceEval { get; set; }

        public override ICommand GetCommand()
        {
            IRootContext rootContext = InteractionWindow.ActiveWindow != null ? InteractionWindow.ActiveWindow.RootContext : context;
            return new ExtrudeEdgesCommand(rootContext, Location, ExtrudeDirection,
                InputEdges.Select(p => p.Target).OfType<INominalEdge>().ToList(),
                SketchCurves.Select(p => p.Target).OfType<ISketchCurve>().ToList(),
                Height, new PullResults(), ExtrudeSymmetric, CopyEdgeCurves, NaturalExtension, Op);
        }
    }
}
