using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Makes the unfolded (flat) part of a folded sheet metal part, in the folded part's design,
    /// anchored at the given face (and edge).
    /// </summary>
    public class CreateSheetMetalUnfoldedPartCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly IPart foldedPart;
        private readonly INominalFace anchorFace;
        private readonly INominalEdge anchorEdge;

        public CreateSheetMetalUnfoldedPartCommand(IInteractionWindow window, IPart foldedPart, IEvaluation anchorFace)
            : this(window, foldedPart, anchorFace, null)
        {
        }

        public CreateSheetMetalUnfoldedPartCommand(IInteractionWindow window, IPart foldedPart, IEvaluation anchorFace, INominalEdge anchorEdge)
        {
            Argument.IsNotNull("foldedPart", foldedPart);
            this.window = window;
            this.foldedPart = foldedPart;
            this.anchorFace = anchorFace as INominalFace;
            this.anchorEdge = anchorEdge;
        }

        /// <summary>
        /// The unfolded part made by Apply; null before or when none was made.
        /// </summary>
        public IPart NewPart { get; private set; }

        /// <summary>
        /// The arguments from the window's selection: the master of a folded sheet metal part and a
        /// sheet face of it to anchor the flat at (a selected face, or the sheet face of a selected
        /// edge, with that edge). False when the selection gives none.
        /// </summary>
        public static bool TryGetArguments(IInteractionWindow window, out IPart partMaster, out INominalFace nomFace, out INominalEdge nomEdge)
        {
            partMaster = null;
            nomFace = null;
            nomEdge = null;
            IDesignContext context = window == null ? null : window.GetActiveContext<IDesignContext>();
            if (context == null)
                return false;

            ICollection<INominalFace> faces = context.FilterSelection<INominalFace>();
            ICollection<INominalEdge> edges = context.FilterSelection<INominalEdge>();
            if (faces.Count == 1)
            {
                foreach (INominalFace face in faces)
                    nomFace = face;
            }
            else if (faces.Count == 0 && edges.Count == 1)
            {
                foreach (INominalEdge edge in edges)
                    nomEdge = edge;
                foreach (INominalFace face in nomEdge.Faces)
                {
                    if (SheetMetalHelper.IsSheetFace(face))
                    {
                        nomFace = face;
                        break;
                    }
                }
            }
            if (nomFace == null || nomFace.IsDeleted || !SheetMetalHelper.IsSheetFace(nomFace))
                return TryGetHelper.Failed(out partMaster, out nomFace, out nomEdge);

            IPart part = nomFace.GetParent<IPart>();
            if (part == null || !part.IsFoldedSheetMetalPart())
                return TryGetHelper.Failed(out partMaster, out nomFace, out nomEdge);
            partMaster = part.GetMaster();
            return true;
        }

        /// <summary>
        /// A new part of type SheetMetalUnfolded beside the folded part, named after it, whose unfold
        /// info refers to the folded part and the anchor; the unfold info is then brought up to date.
        /// </summary>
        public static IPart CreateUnfoldedPart(IPart foldedPart, INominalFace anchorFace, INominalEdge anchorEdge)
        {
            if (foldedPart == null || foldedPart.Parent == null)
                return null;
            IPart unfoldedPart = Part.Create(foldedPart.Parent, Part.GetPartName(foldedPart), PartType.SheetMetalUnfolded);
            ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.Create(unfoldedPart, foldedPart);
            unfoldInfo.UnfoldAnchorFace = anchorFace;
            unfoldInfo.UnfoldAnchorEdge = anchorEdge;
            SheetMetalUnfoldUpdater.ApplyUpdate(unfoldInfo, null, SheetMetalUnfoldMode.Create, true);
            return unfoldedPart;
        }

        public string Name
        {
            get { return Properties.Resources.CreateSheetMetalUnfoldedPart; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            NewPart = CreateUnfoldedPart(foldedPart, anchorFace, anchorEdge);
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
    }
}
