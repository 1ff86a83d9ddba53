using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Makes a corner relief at each given corner point of a sheet that lies at a bend: the relief
    /// takes the user's default corner relief type and sizes, placed from the corner, and holds the
    /// faces that meet at the point.
    /// </summary>
    public class CreateSheetMetalReliefCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly IEnumerable<IEvaluation> evals;
        private readonly bool create2DCorners;

        public CreateSheetMetalReliefCommand(IInteractionWindow window, IEnumerable<IEvaluation> evals, bool create2DCorners)
        {
            Argument.IsNotNull("evals", evals);
            this.window = window;
            this.evals = evals;
            this.create2DCorners = create2DCorners;
        }

        /// <summary>
        /// True when the selection is not empty and each item is a live corner point of a sheet
        /// metal part where at least one bend ends.
        /// </summary>
        public static bool IsValidSelection(IEnumerable<IEvaluation> selection)
        {
            if (selection == null)
                return false;
            bool any = false;
            foreach (IEvaluation eval in selection)
            {
                IEdgePoint point = eval as IEdgePoint;
                if (point == null || point.IsDeleted || SheetMetalBehavior.GetBehavior(point) == null)
                    return false;
                if (SheetMetalCornerGeometry.GetCornerBends(SheetMetalCornerGeometry.GetCornerFaces(point)).Count == 0)
                    return false;
                any = true;
            }
            return any;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalCornerReliefs; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (!IsValidSelection(evals))
                return;
            SheetMetalSettings settings = UserSettings.Default.SheetMetalSettings;
            SheetMetalCornerReliefType reliefType = SheetMetalHelper.ConvertCornerReliefEnumFromSettings(settings.DefaultCornerReliefType);
            foreach (IEvaluation eval in evals)
            {
                IEdgePoint point = (IEdgePoint)eval;
                if (point.IsDeleted)
                    continue;
                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(point);
                IPart parent = behavior == null ? null : behavior.Parent as IPart;
                if (parent == null)
                    continue;
                ICollection<INominalFace> faces = SheetMetalCornerGeometry.GetCornerFaces(point);
                SheetMetalCornerReliefInfo info = new SheetMetalCornerReliefInfo(reliefType, SheetMetalReliefReferenceType.Corner);
                SheetMetalCornerRelief.Create(parent, SheetMetalScalingOptions.None, info, faces, create2DCorners);
            }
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
