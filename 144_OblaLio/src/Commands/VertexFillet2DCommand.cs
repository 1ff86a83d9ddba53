using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Rounds corners of sheet (2D) bodies with a radius: each selected corner vertex (an edge
    /// point) gets a round between its two edges, and each selected corner round (an arc edge)
    /// is taken off and made again with the radius. The pull tool keeps one command and drives
    /// it with Reset and Update.
    /// </summary>
    public sealed class VertexFillet2DCommand : ICommand
    {
        private ICollection<IEvaluation> selection = new List<IEvaluation>();
        private double radius;

        /// <summary>A command the pull tool sets up with Reset and Update.</summary>
        public VertexFillet2DCommand()
        {
            NewEvaluations = new List<IEvaluation>();
        }

        /// <summary>The window the command works in.</summary>
        public IInteractionWindow Window { get; set; }

        /// <summary>The round edges made by the last run.</summary>
        public ICollection<IEvaluation> NewEvaluations { get; private set; }

        public bool IsAborted
        {
            get { return false; }
        }

        public string Name
        {
            get { return "Vertex Round"; }
        }

        /// <summary>The window and the corner vertices or round edges treated next.</summary>
        public void Reset(IInteractionWindow window, ICollection<IEvaluation> selection)
        {
            Window = window;
            this.selection = selection != null ? selection.ToList() : new List<IEvaluation>();
        }

        /// <summary>The radius.</summary>
        public void Update(double radius)
        {
            this.radius = radius;
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            NewEvaluations = new List<IEvaluation>();
            if (!Accuracy.LengthIsPositive(radius))
                throw CommandException.Create(Name);
            bool applied = false;
            foreach (IEvaluation target in selection.Where(e => e != null && !e.IsDeleted).Select(e => Occurrence.GetMaster(e)).ToList())
            {
                if (target.IsDeleted)
                    continue;
                INominalEdge roundEdge = target as INominalEdge;
                EdgePoint edgePoint = target as EdgePoint;
                if (roundEdge == null && (edgePoint == null || edgePoint.Vertex == null))
                    continue;
                IEdge support1, support2;
                Point3D corner;
                INominalBody body = roundEdge != null ? roundEdge.Parent : ((INominalEdge)edgePoint.Parent).Parent;
                using (ReusableLabelTracker tracker = new ReusableLabelTracker(body))
                {
                    INominalEdge nomSupport1, nomSupport2;
                    if (roundEdge != null)
                    {
                        double oldRadius;
                        IPlane plane;
                        if (!FilletFace.IsVertexFillet2D(roundEdge.ModelerEdge, out support1, out support2, out oldRadius, out plane))
                            continue;
                        nomSupport1 = body.Form.GetDesignEdge(support1);
                        nomSupport2 = body.Form.GetDesignEdge(support2);
                        IEdgePoint cornerPoint;
                        if (!VertexFillet2dHelper.RemoveVertexFillet(roundEdge, tracker, out cornerPoint) || cornerPoint == null)
                            throw CommandException.Create(Name, body);
                        corner = cornerPoint.Point;
                    }
                    else
                    {
                        IPlane plane;
                        if (!FilletFace.IsFillet2DVertex(edgePoint.Vertex, out support1, out support2, out plane))
                            continue;
                        nomSupport1 = body.Form.GetDesignEdge(support1);
                        nomSupport2 = body.Form.GetDesignEdge(support2);
                        corner = edgePoint.Vertex.Position;
                    }

                    IList<INominalEdge> resultEdges;
                    if (nomSupport1 == null || nomSupport2 == null
                        || !VertexFillet2dHelper.CreateVertexFillet(corner, nomSupport1, nomSupport2, radius, tracker, out resultEdges))
                        throw CommandException.Create(Name, body);
                    foreach (INominalEdge edge in resultEdges)
                        NewEvaluations.Add(edge);
                    applied = true;
                }
            }
            if (!applied)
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
