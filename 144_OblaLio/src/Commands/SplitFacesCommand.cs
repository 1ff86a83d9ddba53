using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits faces as the split tool lays the split: along the curves the tool worked out, or
    /// else the curves the splitters make on the target faces (a face, an edge, a datum, two edge
    /// points...). The split itself is the one SplitFacesByEdgePointsCommand makes (not as a sheet
    /// metal rip); with makeCurves the split curves are kept as curves of the body's part.
    /// </summary>
    public sealed class SplitFacesCommand : ContextCommand, ICommand, ICommandReplayable
    {
        private readonly ICollection<INominalFace> targetFaces;
        private readonly SplitterType splitterType;
        private readonly FaceSplitter currentSplitter;
        private readonly IList<FaceSplitter> storedSplitters;
        private readonly ICollection<ITrimmedCurve> splitCurves;
        private readonly IPart targetPart;
        private readonly bool makeCurves;
        private readonly SplitCommandResults results = new SplitCommandResults();
        private SplitFacesCommandInitializer initializer;

        public SplitFacesCommand(IRootContext context, ICollection<INominalFace> targetFaces, SplitterType splitterType, FaceSplitter currentSplitter,
            IList<FaceSplitter> storedSplitters, ICollection<ITrimmedCurve> splitCurves, IPart targetPart, bool makeCurves)
            : base(context)
        {
            Argument.IsNotNull("targetFaces", targetFaces);
            this.targetFaces = new List<INominalFace>(targetFaces);
            this.splitterType = splitterType;
            this.currentSplitter = currentSplitter;
            this.storedSplitters = storedSplitters == null ? null : new List<FaceSplitter>(storedSplitters);
            this.splitCurves = splitCurves == null ? new List<ITrimmedCurve>() : new List<ITrimmedCurve>(splitCurves);
            this.targetPart = targetPart;
            this.makeCurves = makeCurves;
        }

        /// <summary>The split made: the new edges, the faces split, the curves kept.</summary>
        public SplitCommandResults Results
        {
            get { return this.results; }
        }

        public string Name
        {
            get { return "Split Face"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var split = new SplitFacesByEdgePointsCommand(Context, this.targetFaces, this.splitterType, this.currentSplitter, this.storedSplitters,
                this.targetPart, false, this.makeCurves, this.results, this.splitCurves);
            split.Prepare();
            split.Apply();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            this.initializer = new SplitFacesCommandInitializer(this.targetFaces, this.splitterType, this.currentSplitter, this.storedSplitters,
                this.targetPart, this.makeCurves);
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }
    }
}
