using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SplitFacesCommand in the active window: the faces split, the
    /// splitters picked (kind, current and stored), the part the split works in and whether the
    /// split curves are kept as curves.
    /// </summary>
    public class SplitFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        public SplitFacesCommandInitializer(ICollection<INominalFace> nomFaces, SplitterType splitterType, FaceSplitter currentSplitter,
            IList<FaceSplitter> storedSplitters, IPart targetPart, bool makeCurves, ICommandInfo info = null)
            : base(true, info)
        {
            NomFaces = nomFaces == null ? new List<INominalFace>() : new List<INominalFace>(nomFaces);
            SplitterType = splitterType;
            CurrentSplitter = currentSplitter;
            StoredSplitters = storedSplitters;
            TargetPart = targetPart;
            MakeCurves = makeCurves;
        }

        /// <summary>The faces split.</summary>
        public ICollection<INominalFace> NomFaces { get; private set; }

        /// <summary>How the splitters lay the split.</summary>
        public SplitterType SplitterType { get; private set; }

        /// <summary>The splitter last picked.</summary>
        public FaceSplitter CurrentSplitter { get; private set; }

        /// <summary>The splitters picked before the current one.</summary>
        public IList<FaceSplitter> StoredSplitters { get; private set; }

        /// <summary>The part the split works in.</summary>
        public IPart TargetPart { get; private set; }

        /// <summary>Whether the split curves are kept as curves.</summary>
        public bool MakeCurves { get; private set; }

        public override ICommand GetCommand()
        {
            return new SplitFacesCommand(InteractionWindow.ActiveWindow.RootContext, NomFaces, SplitterType, CurrentSplitter, StoredSplitters, null,
                TargetPart, MakeCurves);
        }
    }
}
