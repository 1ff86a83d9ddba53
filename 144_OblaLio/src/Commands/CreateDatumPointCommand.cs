using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates a datum point of a part at a point, on the window's current layer
    /// (DatumPoint.CreateComplete), pinned to the targets of the reference selection points (and
    /// the pin reference they give); when select is set the new datum point becomes the selection.
    /// </summary>
    public class CreateDatumPointCommand : WindowCommand, ICommand
    {
        private readonly IPart part;
        private readonly Point3D point;
        private readonly ICollection<SelectionPoint> refSelectionPoints;
        private readonly IPinReferenceInfo pinReferenceInfo;
        private readonly bool select;

        public CreateDatumPointCommand(IInteractionWindow window, IPart part, Point3D point, ICollection<SelectionPoint> refSelectionPoints,
            IPinReferenceInfo pinReferenceInfo, bool select)
            : base(window)
        {
            Argument.IsNotNull("part", part);
            this.part = part;
            this.point = point;
            this.refSelectionPoints = refSelectionPoints;
            this.pinReferenceInfo = pinReferenceInfo;
            this.select = select;
        }

        public static bool Execute(IInteractionWindow window, IPart part, Point3D point, ICollection<SelectionPoint> refSelectionPoints,
            IPinReferenceInfo pinReferenceInfo, bool select)
        {
            if (window == null || part == null)
                return false;
            return Session.Current.ExecuteCommand(new CreateDatumPointCommand(window, part, point, refSelectionPoints, pinReferenceInfo, select));
        }

        /// <summary>The datum point the command made; null before it runs.</summary>
        public IDatumPoint Result { get; private set; }

        public string Name
        {
            get { return "Create Datum Point"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ILayer layer = PresentationHelper.GetLayer(Window.RootContext);
            ICollection<IEvaluation> references = refSelectionPoints == null || refSelectionPoints.Count == 0
                ? null
                : refSelectionPoints.Select(p => p.Target).Where(t => t != null).ToList();
            Result = DatumPoint.CreateComplete(part, point, references, pinReferenceInfo, layer, null);
            if (select && Result != null)
                ((IHasSelection)Window.RootContext).Selection = new IEvaluation[] { Result };
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
