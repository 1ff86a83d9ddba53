using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Gives the corner reliefs among the given evaluations (reliefs, or faces that hold one) a
    /// relief type, placement and sizes. What the info leaves null each relief keeps; a relief
    /// that changes type takes the default sizes of its new type where the info gives none.
    /// </summary>
    public class ModifySheetMetalReliefCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly IEnumerable<IEvaluation> evals;
        private readonly SheetMetalCornerReliefInfo info;
        private readonly bool create2DCorners;

        public ModifySheetMetalReliefCommand(IInteractionWindow window, IEnumerable<IEvaluation> evals, SheetMetalCornerReliefInfo info, bool create2DCorners)
        {
            Argument.IsNotNull("evals", evals);
            Argument.IsNotNull("info", info);
            this.window = window;
            this.evals = evals;
            this.info = info;
            this.create2DCorners = create2DCorners;
        }

        /// <summary>
        /// The bends the corner relief lies between: the bends it records, else the junctions its
        /// faces belong to.
        /// </summary>
        public static ICollection<ISheetMetalJunction> GetTwoBendsFromCornerReliefObject(ISheetMetalCornerRelief relief)
        {
            List<ISheetMetalJunction> bends = new List<ISheetMetalJunction>();
            if (relief == null || relief.IsDeleted)
                return bends;
            foreach (ISheetMetalBend bend in relief.Bends)
            {
                if (!bends.Contains(bend))
                    bends.Add(bend);
            }
            if (bends.Count > 0)
                return bends;
            foreach (INominalFace face in relief.Faces)
            {
                ISheetMetalJunction junction = SheetMetalJunctionGeometry.Find(face);
                if (junction != null && !bends.Contains(junction))
                    bends.Add(junction);
            }
            return bends;
        }

        /// <summary>
        /// Sets the relief's type, reference and sizes from the info (null entries keep the
        /// relief's own; a new type starts from its default sizes), and marks it a 2D corner or not
        /// when create2DCorner is given. Returns the relief; null when it is gone.
        /// </summary>
        public static ISheetMetalCornerRelief DoModifySheetMetalRelief(SheetMetalCornerReliefInfo relief, ICollection<ISheetMetalJunction> bends, ISheetMetalCornerRelief cornerRelief, bool? create2DCorner)
        {
            if (relief == null || cornerRelief == null || cornerRelief.IsDeleted)
                return null;

            SheetMetalCornerReliefType type = relief.ReliefType ?? cornerRelief.Type;
            SheetMetalReliefReferenceType reference = relief.ReferenceType ?? cornerRelief.Reference;
            SheetMetalCornerReliefInfo result = type == cornerRelief.Type
                ? new SheetMetalCornerReliefInfo(cornerRelief)
                : new SheetMetalCornerReliefInfo(type, reference) { Offset = cornerRelief.Offset };
            result.ReliefType = type;
            result.ReferenceType = reference;
            if (relief.Offset.HasValue)
                result.Offset = relief.Offset;
            if (relief.Diameter.HasValue)
                result.Diameter = relief.Diameter;
            if (relief.Width.HasValue)
                result.Width = relief.Width;
            if (relief.L1.HasValue)
                result.L1 = relief.L1;
            if (relief.L2.HasValue)
                result.L2 = relief.L2;
            if (relief.Height.HasValue)
                result.Height = relief.Height;

            if (cornerRelief.Type != type)
                cornerRelief.Type = type;
            SheetMetalCornerRelief.ReplaceReferenceAndParameters(cornerRelief, result);
            if (create2DCorner.HasValue)
                cornerRelief.Is2DCorner = create2DCorner;
            return cornerRelief;
        }

        public string Name
        {
            get { return Properties.Resources.AssignCornerReliefs; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<ISheetMetalCornerRelief> reliefs = new List<ISheetMetalCornerRelief>();
            foreach (IEvaluation eval in evals)
            {
                ISheetMetalCornerRelief relief = eval as ISheetMetalCornerRelief ?? SheetMetalCornerRelief.GetRelief(eval as INominalFace);
                if (relief != null && !reliefs.Contains(relief))
                    reliefs.Add(relief);
            }
            foreach (ISheetMetalCornerRelief relief in reliefs)
                DoModifySheetMetalRelief(info, GetTwoBendsFromCornerReliefObject(relief), relief, create2DCorners);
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
