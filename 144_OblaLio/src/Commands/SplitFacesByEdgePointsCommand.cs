using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Nominal;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits faces along curves: the curves given, or else the curves the splitters make on the
    /// target faces (through a point, across from an edge point, between edge points, along a
    /// cutter). The edges made are the command's results; with makeCurves the split curves are
    /// also kept as curves of the body's part.
    /// </summary>
    public sealed class SplitFacesByEdgePointsCommand : ContextCommand, ICommand, ICommandReplayable
    {
        /// <summary>How GetCurves lays the split through an edge point.</summary>
        public enum SplitType
        {
            /// <summary>Across the face, square to the edge at the point.</summary>
            LocalDatum,
        }

        private readonly ICollection<INominalFace> targetFaces;
        private readonly SplitterType splitterType;
        private readonly FaceSplitter currentSplitter;
        private readonly IList<FaceSplitter> storedSplitters;
        private readonly IPart targetPart;
        private readonly bool isSheetMetalRipMode;
        private readonly bool makeCurves;
        private readonly SplitCommandResults results;
        private readonly ICollection<ITrimmedCurve> splitCurves;
        private SplitFacesByEdgePointsCommandInitializer initializer;

        public SplitFacesByEdgePointsCommand(IRootContext context, ICollection<INominalFace> targetFaces, SplitterType splitterType, FaceSplitter currentSplitter,
            IList<FaceSplitter> storedSplitters, IPart targetPart, bool isSheetMetalRipMode, bool makeCurves, SplitCommandResults results, ICollection<ITrimmedCurve> splitCurves)
            : base(context)
        {
            Argument.IsNotNull("targetFaces", targetFaces);
            this.targetFaces = new List<INominalFace>(targetFaces);
            this.splitterType = splitterType;
            this.currentSplitter = currentSplitter;
            this.storedSplitters = storedSplitters == null ? null : new List<FaceSplitter>(storedSplitters);
            this.targetPart = targetPart;
            this.isSheetMetalRipMode = isSheetMetalRipMode;
            this.makeCurves = makeCurves;
            this.results = results ?? new SplitCommandResults();
            this.splitCurves = splitCurves == null ? new List<ITrimmedCurve>() : new List<ITrimmedCurve>(splitCurves);
        }

        /// <summary>The split made: the new edges (Edges), the faces split.</summary>
        public SplitCommandResults Results
        {
            get { return this.results; }
        }

        public string Name
        {
            get { return "Split Face"; }
        }

        /// <summary>
        /// The curves a split of the faces through the point on the edge lays, in the space of the
        /// faces' masters. onTargetOnly keeps only curves that start on the edge's own faces.
        /// </summary>
        public static ICollection<ITrimmedCurve> GetCurves(ICollection<INominalFace> faces, Point3D point, INominalEdge edge, SplitType splitType, bool onTargetOnly)
        {
            var splitter = new FaceSplitter(edge, point);
            switch (splitType)
            {
                default:
                    return SplitFaceCommandHelper.GetPreviewCurvesForOneEdgePerpendicular(splitter, faces, onTargetOnly, false, true);
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ICollection<ITrimmedCurve> curves = this.splitCurves.Count > 0
                ? this.splitCurves
                : SplitFaceCommandHelper.GetPreviewCurves(this.splitterType, this.currentSplitter, this.storedSplitters, this.targetPart, this.targetFaces, this.isSheetMetalRipMode);
            if (curves.Count == 0)
                throw CommandException.Create(Name);

            // The curves are in the space of the faces' masters, so each master body is split once
            // with its own faces.
            foreach (IGrouping<INominalBody, INominalFace> bodyFaces in this.targetFaces.Select(f => f.GetMaster()).Distinct().GroupBy(f => f.Parent))
            {
                INominalBody nomBody = bodyFaces.Key;
                var newFaces = new List<INominalFace>();
                IMultiValueDictionary<ITrimmedCurve, IEdge> imprinted = SplitFaceHelper.SplitFaceWithCurves(nomBody, bodyFaces.ToList(), curves, false, newFaces, null, null);
                var edges = new List<INominalEdge>();
                foreach (KeyValuePair<ITrimmedCurve, ICollection<IEdge>> curveEdges in imprinted)
                {
                    foreach (IEdge modelerEdge in curveEdges.Value)
                    {
                        INominalEdge nomEdge = nomBody.Form.GetDesignEdge(modelerEdge);
                        if (nomEdge != null && !nomEdge.IsDeleted)
                            edges.Add(nomEdge);
                    }
                }
                this.results.AddEdges(edges);
                this.results.AddFaces(newFaces);

                if (this.makeCurves)
                {
                    ISketchCurveContainer sketch = SketchHelper.DemandSketch(nomBody.Parent, null, SketchCurveContainerType.Generic);
                    foreach (ITrimmedCurve curve in imprinted.Select(kvp => kvp.Key))
                        this.results.AddSketchCurve(SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, nomBody.Layer), curve));
                }
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            this.initializer = new SplitFacesByEdgePointsCommandInitializer(InteractionWindow.ActiveWindow, this.targetFaces, this.splitterType, this.currentSplitter,
                this.storedSplitters, this.targetPart, this.isSheetMetalRipMode, this.makeCurves, this.results, this.splitCurves);
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }
    }
}
