using System.Collections.Generic;
using System.Linq;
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

        public static bool Execute(IInteractionWindow window, IPart part, ICollection<ISelectionPoint> selectionPoints)
        {
            return Execute(window, part, selectionPoints, default(DatumType), false);
        }

        /// <summary>
        /// The datum planes of a selection: with nothing picked, the window's section plane; picked
        /// coordinate systems give their XY, YZ and ZX planes; else the plane the picks define.
        /// The picked objects are the references.
        /// </summary>
        public static bool Execute(IInteractionWindow window, IPart part, ICollection<ISelectionPoint> selectionPoints, DatumType type, bool select)
        {
            if (window == null || part == null || selectionPoints == null)
                return false;
            if (selectionPoints.Count == 0)
                return Execute(window, part, window.SectionPlane, null, type, select);

            ICollection<IEvaluation> references = selectionPoints.Select(p => p.Target).Where(t => t != null).ToList();
            var planes = new List<IPlane>();
            if (selectionPoints.All(p => p.Target is ICoordinateSystem))
            {
                foreach (ICoordinateSystem coord in selectionPoints.Select(p => p.Target).Cast<ICoordinateSystem>())
                {
                    planes.Add(new Plane(coord.Origin, coord.DirX, coord.DirY));
                    planes.Add(new Plane(coord.Origin, coord.DirY, coord.DirZ));
                    planes.Add(new Plane(coord.Origin, coord.DirZ, coord.DirX));
                }
            }
            else
            {
                IPlane plane = ToolPlaneFactory.TryGetSectionPlane(selectionPoints.Select(p => p is SelectionPoint sp ? sp : new SelectionPoint(p.Target)).ToList());
                if (plane != null)
                    planes.Add(plane);
            }

            bool done = planes.Count > 0;
            foreach (IPlane plane in planes)
                done &= Execute(window, part, plane, references, type, select);
            return done;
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
