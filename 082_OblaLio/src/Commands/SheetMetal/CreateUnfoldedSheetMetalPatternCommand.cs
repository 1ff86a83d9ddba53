using System.Collections.Generic;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Patterns objects of an unfolded (flat) sheet metal part (holes and cutouts in the flat
    /// sheet), as the pattern tools do on such a part: the pattern is made of the flat selection
    /// with the generator's transforms, which are in the flat sheet (PatternCommand in the flat
    /// part's window). The tools make it only when the selection has a folded counterpart
    /// (GetFoldedPatternInUnfold), so the pattern stays one of sheet features.
    /// </summary>
    public class CreateUnfoldedSheetMetalPatternCommand : ICommand
    {
        private readonly PatternCommand patternCommand;

        public CreateUnfoldedSheetMetalPatternCommand(IInteractionWindow window, ICollection<IEvaluation> selection, IPatternGenerator generator, int seedIndex,
            ICollection<int> membersToSkip)
        {
            Argument.IsNotNull("window", window);
            Argument.IsNotNull("selection", selection);
            patternCommand = new PatternCommand(window, selection, generator, seedIndex, membersToSkip, null);
        }

        /// <summary>The pattern made, once the command has run.</summary>
        public IEvaluationPattern Pattern
        {
            get { return patternCommand.Pattern; }
        }

        public string Name
        {
            get { return patternCommand.Name; }
        }

        public bool IsAborted
        {
            get { return patternCommand.IsAborted; }
        }

        public void Prepare()
        {
            patternCommand.Prepare();
        }

        public void Apply()
        {
            patternCommand.Apply();
        }

        public void Complete()
        {
            patternCommand.Complete();
        }

        public void Finally(bool succeeded)
        {
            patternCommand.Finally(succeeded);
        }

        /// <summary>
        /// The folded part's window, the unfold info of the flat part, the folded body and the
        /// folded faces and edges of the flat selection. False when the selection is not on an
        /// unfolded sheet metal part, an object of it has no folded counterpart, or no window shows
        /// the folded part.
        /// </summary>
        public static bool GetFoldedPatternInUnfold(IInteractionWindow window, ICollection<IEvaluation> selection, out IInteractionWindow foldedWindow,
            out ISheetMetalUnfoldInfo unfoldInfo, out INominalBody foldedBody, out ICollection<IEvaluation> foldedSelection)
        {
            foldedWindow = null;
            unfoldInfo = null;
            foldedBody = null;
            foldedSelection = new List<IEvaluation>();
            if (window == null || selection == null || selection.Count == 0)
                return false;

            IPart part = Occurrence.GetMaster(selection.First()).GetParent<IPart>();
            if (part == null || !part.IsUnfoldedSheetMetalPart())
                return false;
            unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(part);
            if (unfoldInfo == null || unfoldInfo.FoldedPart == null)
                return false;

            foreach (IEvaluation eval in selection)
            {
                IEvaluation master = Occurrence.GetMaster(eval);
                IEnumerable<IEvaluation> folded;
                if (master is INominalFace face)
                    folded = unfoldInfo.GetFoldedNominalFaces(face);
                else if (master is INominalEdge edge)
                    folded = unfoldInfo.GetFoldedNominalEdges(edge);
                else
                    return false;
                if (folded == null || !folded.Any())
                    return false;
                foreach (IEvaluation foldedEval in folded)
                {
                    if (!foldedSelection.Contains(foldedEval))
                        foldedSelection.Add(foldedEval);
                }
            }

            foldedBody = foldedSelection.Select(e => e.GetParent<INominalBody>()).FirstOrDefault(b => b != null);
            IPart foldedPart = unfoldInfo.FoldedPart;
            foldedWindow = InteractionWindow.AllWindows.FirstOrDefault(w => w.RootPart == foldedPart);
            return foldedWindow != null && foldedBody != null;
        }
    }
}
