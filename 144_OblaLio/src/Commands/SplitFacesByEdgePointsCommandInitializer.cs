using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SplitFacesByEdgePointsCommand in the active window: the faces split,
    /// the splitters picked (kind, current and stored) or the split curves themselves, and whether
    /// the split curves are kept as curves.
    /// </summary>
    public class SplitFacesByEdgePointsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly SplitCommandResults results;
        private readonly ICollection<ITrimmedCurve> splitCurves;

        /// <summary>A split of the faces along the given curves.</summary>
        public SplitFacesByEdgePointsCommandInitializer(IInteractionWindow window, ICollection<INominalFace> nomFaces, ICollection<ITrimmedCurve> splitCurves,
            bool makeCurves, SplitCommandResults results, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            NomFaces = nomFaces;
            SplitterType = SplitterType.FaceOrCurves;
            MakeCurves = makeCurves;
            this.results = results;
            this.splitCurves = splitCurves;
        }

        /// <summary>A split of the faces by the splitters picked in the split tool.</summary>
        public SplitFacesByEdgePointsCommandInitializer(IInteractionWindow window, ICollection<INominalFace> nomFaces, SplitterType splitterType, FaceSplitter currentSplitter,
            IList<FaceSplitter> storedSplitters, IPart targetPart, bool isSheetMetalRipMode, bool makeCurves, SplitCommandResults results, ICollection<ITrimmedCurve> splitCurves)
            : base(true, (ICommandInfo)null)
        {
            this.window = window;
            NomFaces = nomFaces;
            SplitterType = splitterType;
            CurrentSplitter = currentSplitter;
            StoredSplitters = storedSplitters;
            TargetPart = targetPart;
            IsSheetMetalRipMode = isSheetMetalRipMode;
            MakeCurves = makeCurves;
            this.results = results;
            this.splitCurves = splitCurves;
        }

        /// <summary>The faces split.</summary>
        public ICollection<INominalFace> NomFaces { get; private set; }

        /// <summary>How the splitters lay the split.</summary>
        public SplitterType SplitterType { get; private set; }

        /// <summary>The splitter last picked; null for a split along given curves.</summary>
        public FaceSplitter CurrentSplitter { get; private set; }

        /// <summary>The splitters picked before the current one.</summary>
        public IList<FaceSplitter> StoredSplitters { get; private set; }

        /// <summary>The part the split works in.</summary>
        public IPart TargetPart { get; private set; }

        /// <summary>Whether the split is a sheet metal rip.</summary>
        public bool IsSheetMetalRipMode { get; private set; }

        /// <summary>Whether the split curves are kept as curves.</summary>
        public bool MakeCurves { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow target = this.window ?? InteractionWindow.ActiveWindow;
            return new SplitFacesByEdgePointsCommand(target.RootContext, NomFaces, SplitterType, CurrentSplitter, StoredSplitters, TargetPart,
                IsSheetMetalRipMode, MakeCurves, this.results, this.splitCurves);
        }
    }
}
