using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates a datum plane of a part on a plane, on the window's current layer (Datum.CreateComplete),
    /// optionally made from references; when select is set the new datum becomes the selection.
    /// </summary>
    public class CreateDatumPlanesCommand : WindowCommand, ICommand
    {
        private readonly IPart part;
        private readonly IPlane plane;
        private readonly ICollection<IEvaluation> references;
        private readonly DatumType type;
        private readonly bool select;

        public CreateDatumPlanesCommand(IInteractionWindow window, IPart part, IPlane plane, ICollection<IEvaluation> references, DatumType type, bool select)
            : base(window)
        {
            Argument.IsNotNull("part", part);
            Argument.IsNotNull("plane", plane);
            this.part = part;
            this.plane = plane;
            this.references = references;
            this.type = type;
            this.select = select;
        }

        public static bool Execute(IInteractionWindow window, IPart part, IPlane plane)
        {
            return Execute(window, part, plane, null, default(DatumType), false);
        }

        public static bool Execute(IInteractionWindow window, IPart part, IPlane plane, DatumType type, bool select)
        {
            return Execute(window, part, plane, null, type, select);
        }

        public static bool Execute(IInteractionWindow window, IPart part, IPlane plane, ICollection<IEvaluation> references, DatumType type, bool select)
        {
            if (window == null || part == null || plane == null)
                return false;
            return Session.Current.ExecuteCommand(new CreateDatumPlanesCommand(window, part, plane, references, type, select));
        }

        /// <summary>
        /// The datum plane the command made; null before it runs.
        /// </summary>
        public IDatum Result { get; private set; }

        public string Name
        {
            get { return "Create Datum Plane"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ILayer layer = PresentationHelper.GetLayer(Window.RootContext);
            Result = references == null
                ? Datum.CreateComplete(part, plane, type, layer, (string)null)
                : Datum.CreateComplete(part, plane, references, type, layer, null);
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
