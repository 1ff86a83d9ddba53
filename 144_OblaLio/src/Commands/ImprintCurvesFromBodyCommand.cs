using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Nominal;
using OblaLio.Sketch;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes the curves where a tool body meets target bodies: imprinted on the target faces as
    /// edges (imprintAsEdges, extended within their faces when extendEdges is set), or else kept as
    /// curves of the targets' parts. The edges and curves made are the command's results.
    /// </summary>
    public sealed class ImprintCurvesFromBodyCommand : ICommand
    {
        private readonly ICollection<INominalBody> targetNomBodies;
        private readonly INominalBody toolBody;
        private readonly bool imprintAsEdges;
        private readonly bool extendEdges;
        private readonly CommandResults results;

        public ImprintCurvesFromBodyCommand(ICollection<INominalBody> targetNomBodies, INominalBody toolBody, bool imprintAsEdges, bool extendEdges, CommandResults results)
        {
            Argument.IsNotNull("targetNomBodies", targetNomBodies);
            Argument.IsNotNull("toolBody", toolBody);
            this.targetNomBodies = targetNomBodies;
            this.toolBody = toolBody;
            this.imprintAsEdges = imprintAsEdges;
            this.extendEdges = extendEdges;
            this.results = results ?? new CommandResults();
        }

        /// <summary>The edges imprinted, once the command has run.</summary>
        public ICollection<INominalEdge> ImprintedEdges { get; private set; }

        public string Name
        {
            get { return "Intersect"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ImprintedEdges = new List<INominalEdge>();
            INominalBody toolMaster = Occurrence.GetMaster(this.toolBody);
            bool made = false;
            foreach (INominalBody target in this.targetNomBodies.Where(b => b != null && !b.IsDeleted && b != this.toolBody))
            {
                // The tool is placed in the target's master space.
                ISolidBody tool = toolMaster.Form.Body.Copy();
                tool.Transform(TransformOcc.GetTransformFromMaster(target).Inverse * TransformOcc.GetTransformFromMaster(this.toolBody));
                made |= ImprintIntersections(target, tool, this.imprintAsEdges, this.extendEdges, this.results, ImprintedEdges);
                tool.Dispose();
            }
            if (!made)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// The curves where the tool (in the target's master space) meets the faces of the target's
        /// master, imprinted as edges or made into curves of its part. False when they do not meet.
        /// </summary>
        internal static bool ImprintIntersections(INominalBody target, ISolidBody toolInMasterSpace, bool imprintAsEdges, bool extendEdges, CommandResults results,
            ICollection<INominalEdge> imprintedEdges)
        {
            INominalBody master = Occurrence.GetMaster(target);
            ICollection<IFace> faces = NominalHelper.GetModelerFaces(master.Faces);
            var curvesOnFaces = new MultiValueDictionary<IFace, ITrimmedCurve>();
            foreach (IBodyIntersectionResult result in ((IBodyWithFacesInternal)master.Form.Body).GetIntersections(null, faces, toolInMasterSpace, null, null, 0))
            {
                var face = result.TargetContributor as IFace;
                if (face != null && !result.Intersection.IsGeometry<IPointCurve>())
                    curvesOnFaces.Add(face, result.Intersection);
            }
            if (curvesOnFaces.Keys.Count == 0)
                return false;

            if (!imprintAsEdges)
            {
                ISketchCurveContainer sketch = SketchHelper.DemandSketch(master.Parent, null, SketchCurveContainerType.Generic);
                foreach (IFace face in curvesOnFaces.Keys.ToList())
                {
                    foreach (ITrimmedCurve curve in curvesOnFaces.GetValues(face))
                        results.AddSketchCurve(SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, master.Layer), curve));
                }
                return true;
            }

            var edges = new List<INominalEdge>();
            foreach (IFace face in curvesOnFaces.Keys.ToList())
            {
                ICollection<INominalFace> resultFaces;
                var splitEdges = SplitFaceHelper.SplitFaceWithCurves(master.Form.GetDesignFace(face), curvesOnFaces.GetValues(face), null, out resultFaces);
                if (splitEdges == null)
                    continue;
                edges.AddRange(splitEdges.Values.Where(e => !e.IsDeleted));
                results.AddFaces(resultFaces);
            }
            if (extendEdges && edges.Count > 0)
                IntersectHelper.ExtendEdgesWithinFaceToMeetOneEdge(master, edges);
            foreach (INominalEdge edge in edges.Where(e => !e.IsDeleted))
                imprintedEdges.Add(edge);
            results.AddBody(master);
            return edges.Count > 0;
        }
    }
}
