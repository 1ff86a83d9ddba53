using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Makes a notch of the given type on each given edge of a sheet: the notch holds the edge's
    /// side faces (those that are not sheet faces) and starts with the sheet's thickness for
    /// each of its lengths. With replaceExisting an edge whose faces already hold a notch gets the
    /// new one in its place; without it such an edge is left alone.
    /// </summary>
    public class CreateSheetMetalNotchCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly SheetMetalNotchType type;
        private readonly ICollection<IEvaluation> evals;
        private readonly bool replaceExisting;

        public CreateSheetMetalNotchCommand(IInteractionWindow window, SheetMetalNotchType type, ICollection<IEvaluation> evals, bool replaceExisting)
        {
            Argument.IsNotNull("evals", evals);
            this.window = window;
            this.type = type;
            this.evals = evals;
            this.replaceExisting = replaceExisting;
        }

        /// <summary>
        /// True when the selection is not empty and each item is a live edge of a sheet metal
        /// part that lies on no junction.
        /// </summary>
        public static bool IsValidSelection(IEnumerable<IEvaluation> selection)
        {
            if (selection == null)
                return false;
            bool any = false;
            foreach (IEvaluation eval in selection)
            {
                INominalEdge edge = eval as INominalEdge;
                if (edge == null || edge.IsDeleted || SheetMetalBehavior.GetBehavior(edge) == null)
                    return false;
                ISheetMetalJunction junction;
                if (SheetMetalHelper.TryGetJunction(edge, out junction, true))
                    return false;
                any = true;
            }
            return any;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalNotches; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (type == SheetMetalNotchType.None || !IsValidSelection(evals))
                return;
            foreach (IEvaluation eval in evals)
            {
                INominalEdge edge = (INominalEdge)eval;
                if (edge.IsDeleted)
                    continue;
                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(edge);
                IPart parent = edge.GetParent<IPart>();
                if (behavior == null || parent == null)
                    continue;

                List<INominalFace> faces = new List<INominalFace>();
                foreach (INominalFace face in edge.Faces)
                {
                    if (!face.IsSheetFace())
                        faces.Add(face);
                }
                if (faces.Count == 0)
                    faces.AddRange(edge.Faces);

                ISheetMetalNotch existing = null;
                foreach (INominalFace face in faces)
                {
                    ISheetMetalBase feature;
                    if (SheetMetalHelper.TryGetSheetMetalFeature(face, out feature, parent))
                    {
                        existing = feature as ISheetMetalNotch;
                        if (existing != null)
                            break;
                    }
                }
                if (existing != null)
                {
                    if (!replaceExisting)
                        continue;
                    existing.Delete();
                }

                CreateNotch(parent, faces, behavior.Thickness);
            }
        }

        /// <summary>
        /// The notch of the command's type on the faces, each length the given size.
        /// </summary>
        private ISheetMetalNotch CreateNotch(IPart parent, ICollection<INominalFace> faces, double size)
        {
            switch (type)
            {
                case SheetMetalNotchType.Square:
                    return SheetMetalNotch.CreateSquareNotch(parent, faces, size);
                case SheetMetalNotchType.Rectangle:
                    return SheetMetalNotch.CreateRectangularNotch(parent, faces, size, size);
                case SheetMetalNotchType.SymmetricBevel:
                    return SheetMetalNotch.CreateBevelNotch(parent, faces, size, size);
                case SheetMetalNotchType.AsymmetricBevel:
                    Dictionary<SheetMetalNotchParameterType, ISheetMetalObjectParameterValue> parameters = new Dictionary<SheetMetalNotchParameterType, ISheetMetalObjectParameterValue>();
                    parameters.Add(SheetMetalNotchParameterType.L1, new SheetMetalObjectLengthParameterValue(size));
                    parameters.Add(SheetMetalNotchParameterType.L2, new SheetMetalObjectLengthParameterValue(size));
                    return SheetMetalNotch.Create(parent, SheetMetalNotchType.AsymmetricBevel, faces, parameters);
                case SheetMetalNotchType.Radius:
                    return SheetMetalNotch.CreateRadiusNotch(parent, faces, size);
                default:
                    return null;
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
