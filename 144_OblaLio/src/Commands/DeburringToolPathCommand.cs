using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes the deburring tool path of the edges selected in the window: the path of the centre
    /// of a tool of the tool radius that cuts the given width into each edge, the tool coming in
    /// along the bisector of the edge's faces (the path runs at the tool radius less the width
    /// from the edge). A straight edge gives one line, another edge a chain of lines through 16
    /// of its points. The paths are made sketch curves of the active window's root part.
    /// </summary>
    public sealed class DeburringToolPathCommand : WindowCommand, ICommand
    {
        private const int CurvedEdgeSegments = 16;

        private readonly double toolRadius;
        private readonly double width;

        public DeburringToolPathCommand(IInteractionWindow window, double toolRadius, double width)
            : base(window)
        {
            this.toolRadius = toolRadius;
            this.width = width;
            CreatedCurves = new List<ISketchCurve>();
        }

        /// <summary>The tool path curves made, once the command has run.</summary>
        public ICollection<ISketchCurve> CreatedCurves { get; private set; }

        /// <summary>The tool path (in world space) of the edges selected in the window.</summary>
        public static ICollection<ITrimmedCurve> Preview(IInteractionWindow window, double toolRadius, double width)
        {
            var path = new List<ITrimmedCurve>();
            if (window == null)
                return path;
            foreach (INominalEdge edge in window.RootContext.Selection.OfType<INominalEdge>())
            {
                if (!edge.IsDeleted)
                    path.AddRange(GetPath(edge, toolRadius, width));
            }
            return path;
        }

        public string Name
        {
            get { return "Deburring Tool Path"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            CreatedCurves = new List<ISketchCurve>();
            ICollection<ITrimmedCurve> path = Preview(Window, toolRadius, width);
            IPart rootPart = CurrentPartHelper.GetRootPart(Window);
            rootPart = rootPart == null ? null : Occurrence.GetMaster(rootPart);
            if (rootPart == null || path.Count == 0)
                throw CommandException.Create(Name);
            ISketchCurveContainer sketch = SketchHelper.DemandSketch(rootPart, null, SketchCurveContainerType.Generic);
            ILayer layer = Window.RootContext.CreationLayer;
            foreach (ITrimmedCurve curve in path)
            {
                ISketchCurve created = SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, layer), curve);
                if (created != null)
                    CreatedCurves.Add(created);
            }
        }

        /// <summary>The tool path of one edge, in world space (empty for an edge with no faces).</summary>
        private static IEnumerable<ITrimmedCurve> GetPath(INominalEdge edge, double toolRadius, double width)
        {
            INominalEdge master = edge.GetMaster();
            IEdge modelerEdge = master.ModelerEdge;
            if (modelerEdge == null || modelerEdge.Faces.Count == 0)
                yield break;
            Matrix toWorld = TransformOcc.GetTransformFromMaster(edge);
            int segments = modelerEdge.Curve is ILine ? 1 : CurvedEdgeSegments;
            var points = new List<Point3D>();
            for (int i = 0; i <= segments; i++)
            {
                Point3D onEdge = modelerEdge.EvalProportion((double)i / segments).Point;
                Vector bisector = Vector.Zero;
                foreach (IFace face in modelerEdge.Faces)
                {
                    Direction normal = face.ProjectPoint(onEdge).Normal;
                    bisector += (face.IsReversed ? -normal : normal).UnitVector;
                }
                Point3D center = bisector.Magnitude > Accuracy.LinearResolution
                    ? onEdge + bisector.Direction * (toolRadius - width)
                    : onEdge;
                points.Add(toWorld * center);
            }
            for (int i = 0; i + 1 < points.Count; i++)
            {
                if ((points[i + 1] - points[i]).Magnitude > Accuracy.LinearResolution)
                    yield return new LineSegment(points[i], points[i + 1]);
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
