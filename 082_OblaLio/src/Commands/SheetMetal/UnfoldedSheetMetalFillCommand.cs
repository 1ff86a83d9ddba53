using System.Collections.Generic;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Fills faces or edges of an unfolded (flat) sheet metal part, as the fill tool does on such a
    /// part: the selection is carried over to the folded part the flat pattern was unfolded from
    /// and filled there (FillCommand in the folded part's window), so the flat pattern follows the
    /// folded part. A selection with no folded counterpart is filled in the flat part itself.
    /// </summary>
    public class UnfoldedSheetMetalFillCommand : ICommand
    {
        private readonly FillCommand fillCommand;

        public UnfoldedSheetMetalFillCommand(IInteractionWindow window, ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection, FillOptions options)
        {
            Argument.IsNotNull("selection", selection);
            IInteractionWindow foldedWindow;
            ICollection<IEvaluation> foldedSelection, bends;
            ICollection<IEvaluation> foldedSecondary;
            if (GetFoldedFillInforms(window, selection, secondarySelection, out foldedWindow, out foldedSelection, out bends) &&
                TryGetFolded(secondarySelection, out foldedSecondary))
                fillCommand = new FillCommand(foldedWindow, foldedSelection, foldedSecondary, options);
            else
                fillCommand = new FillCommand(window, selection, secondarySelection, options);
        }

        /// <summary>What the fill did, once it has run.</summary>
        public FillAction Action
        {
            get { return fillCommand.Action; }
        }

        /// <summary>The bodies the fill made or changed, once it has run.</summary>
        public ICollection<INominalBody> ResultBodies
        {
            get { return fillCommand.ResultBodies; }
        }

        public string Name
        {
            get { return fillCommand.Name; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
            fillCommand.Prepare();
        }

        public void Apply()
        {
            fillCommand.Apply();
        }

        public void Complete()
        {
            fillCommand.Complete();
        }

        public void Finally(bool succeeded)
        {
            fillCommand.Finally(succeeded);
        }

        /// <summary>
        /// The folded part's window, the folded faces and edges of the flat selection, and the folded
        /// bends whose flat faces are selected. False when the selection is not on an unfolded sheet
        /// metal part, no window shows its folded part, or an object of the selection has no folded
        /// counterpart.
        /// </summary>
        public static bool GetFoldedFillInforms(IInteractionWindow window, ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection,
            out IInteractionWindow foldedWindow, out ICollection<IEvaluation> foldedSelection, out ICollection<IEvaluation> bends)
        {
            foldedWindow = null;
            foldedSelection = new List<IEvaluation>();
            bends = new List<IEvaluation>();
            if (window == null || selection == null || selection.Count == 0)
                return false;

            ISheetMetalUnfoldInfo unfoldInfo = GetUnfoldInfo(selection);
            if (unfoldInfo == null || unfoldInfo.FoldedPart == null)
                return false;

            foreach (IEvaluation eval in selection)
            {
                IEvaluation master = Occurrence.GetMaster(eval);
                if (master is INominalFace face)
                {
                    ISheetMetalBase bend;
                    if (unfoldInfo.TryGetFoldedBend(face, out bend) && bend != null && !bends.Contains(bend))
                        bends.Add(bend);
                    ICollection<INominalFace> folded = unfoldInfo.GetFoldedNominalFaces(face);
                    if (folded == null || folded.Count == 0)
                        return false;
                    foreach (INominalFace foldedFace in folded)
                    {
                        if (!foldedSelection.Contains(foldedFace))
                            foldedSelection.Add(foldedFace);
                    }
                }
                else if (master is INominalEdge edge)
                {
                    ICollection<INominalEdge> folded = unfoldInfo.GetFoldedNominalEdges(edge);
                    if (folded == null || folded.Count == 0)
                        return false;
                    foreach (INominalEdge foldedEdge in folded)
                    {
                        if (!foldedSelection.Contains(foldedEdge))
                            foldedSelection.Add(foldedEdge);
                    }
                }
                else
                    return false;
            }

            IPart foldedPart = unfoldInfo.FoldedPart;
            foldedWindow = InteractionWindow.AllWindows.FirstOrDefault(w => w.RootPart == foldedPart);
            return foldedWindow != null;
        }

        private static ISheetMetalUnfoldInfo GetUnfoldInfo(ICollection<IEvaluation> selection)
        {
            IPart part = Occurrence.GetMaster(selection.First()).GetParent<IPart>();
            if (part == null || !part.IsUnfoldedSheetMetalPart())
                return null;
            return SheetMetalUnfoldInfo.GetUnfoldInfo(part);
        }

        /// <summary>The folded counterparts of the fill's guides (none given: none).</summary>
        private static bool TryGetFolded(ICollection<IEvaluation> secondarySelection, out ICollection<IEvaluation> folded)
        {
            List<IEvaluation> list = new List<IEvaluation>();
            folded = list;
            if (secondarySelection == null || secondarySelection.Count == 0)
                return true;
            ISheetMetalUnfoldInfo unfoldInfo = GetUnfoldInfo(secondarySelection);
            if (unfoldInfo == null)
                return false;
            foreach (IEvaluation eval in secondarySelection)
            {
                IEvaluation master = Occurrence.GetMaster(eval);
                if (master is INominalFace face)
                    list.AddRange(unfoldInfo.GetFoldedNominalFaces(face));
                else if (master is INominalEdge edge)
                    list.AddRange(unfoldInfo.GetFoldedNominalEdges(edge));
                else
                    return false;
            }
            return true;
        }
    }
}
