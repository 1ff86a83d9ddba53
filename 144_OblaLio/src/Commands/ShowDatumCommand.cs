using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a datum plane the window's active datum: the plane given, or the plane of the picked
    /// objects (turned to read from the view when asked), or else the window's section plane. A
    /// reference datum already on that plane in the part where datums go is picked; else a new
    /// reference datum is made there, named by the name function.
    /// </summary>
    public sealed class ShowDatumCommand : WindowCommand, ICommand
    {
        private readonly IPart part;
        private readonly IPlane plane;
        private readonly ICollection<SelectionPoint> selection;
        private readonly GenerateName<IDatum> generateName;
        private readonly bool standardizeOrientation;
        private readonly bool allowSSDatum;
        private readonly bool makeVisible;

        /// <summary>
        /// The datum of the plane of the picked objects. allowSSDatum lets a datum that holds
        /// sketches be picked.
        /// </summary>
        public ShowDatumCommand(IInteractionWindow window, ICollection<SelectionPoint> selection, GenerateName<IDatum> generateName,
            bool standardizeOrientation, bool allowSSDatum)
            : this(window, null, null, selection, generateName, standardizeOrientation, allowSSDatum, false)
        {
        }

        /// <summary>
        /// The datum of the plane given.
        /// </summary>
        public ShowDatumCommand(IInteractionWindow window, IPlane plane, GenerateName<IDatum> generateName,
            bool standardizeOrientation, bool allowSSDatum)
            : this(window, null, plane, null, generateName, standardizeOrientation, allowSSDatum, false)
        {
        }

        /// <summary>
        /// The datum of the plane given (the picked objects are those it was taken from). With
        /// makeVisible the datum is shown in the window; allowSubselection lets a datum that holds
        /// sketches be picked.
        /// </summary>
        public ShowDatumCommand(IInteractionWindow window, IPlane plane, ICollection<SelectionPoint> selection, GenerateName<IDatum> generateName,
            bool makeVisible, bool allowSubselection)
            : this(window, null, plane, selection, generateName, false, allowSubselection, makeVisible)
        {
        }

        private ShowDatumCommand(IInteractionWindow window, IPart part, IPlane plane, ICollection<SelectionPoint> selection,
            GenerateName<IDatum> generateName, bool standardizeOrientation, bool allowSSDatum, bool makeVisible)
            : base(window)
        {
            this.part = part;
            this.plane = plane;
            this.selection = selection ?? new List<SelectionPoint>();
            this.generateName = generateName;
            this.standardizeOrientation = standardizeOrientation;
            this.allowSSDatum = allowSSDatum;
            this.makeVisible = makeVisible;
        }

        /// <summary>Runs the command for the window's selection, or its section plane.</summary>
        public static bool Execute(IInteractionWindow window, GenerateName<IDatum> generateName, bool standardizeOrientation, bool allowSSDatum)
        {
            var selection = window.RootContext.Selection.Select(e => new SelectionPoint(e)).ToList();
            return Session.Current.ExecuteCommand(new ShowDatumCommand(window, selection, generateName, standardizeOrientation, allowSSDatum));
        }

        /// <summary>Runs the command for the plane given, taken from the selection given.</summary>
        public static bool Execute(IInteractionWindow window, IPlane plane, ICollection<SelectionPoint> selection, GenerateName<IDatum> generateName,
            bool standardizeOrientation, bool allowSSDatum)
        {
            return Session.Current.ExecuteCommand(new ShowDatumCommand(window, null, plane, selection, generateName, standardizeOrientation, allowSSDatum, false));
        }

        /// <summary>
        /// Runs the command for the plane given in the part given; datum is the datum picked or made.
        /// </summary>
        public static bool Execute(IInteractionWindow window, IPart part, IPlane plane, ICollection<SelectionPoint> selection, GenerateName<IDatum> generateName,
            bool standardizeOrientation, out IDatum datum, bool allowSSDatum)
        {
            var command = new ShowDatumCommand(window, part, plane, selection, generateName, standardizeOrientation, allowSSDatum, false);
            bool ok = Session.Current.ExecuteCommand(command);
            datum = command.PickedDatum;
            return ok && datum != null;
        }

        /// <summary>
        /// The plane of the picked objects; with standardizeOrientation turned to read from the
        /// view whose projection is given. Null when the objects give no plane.
        /// </summary>
        public static IPlane TryGetOrientedPlane(ICollection<SelectionPoint> selection, Matrix projection, bool standardizeOrientation)
        {
            if (selection == null || selection.Count == 0)
                return null;
            IPlane plane = ToolPlaneFactory.TryGetSectionPlane(selection);
            if (plane == null || !standardizeOrientation)
                return plane;
            return Annotation.TryGetOrientedPlane(plane, projection, false);
        }

        /// <summary>The part new datums of the window go in: its current part, else its root part.</summary>
        public static IPart CreateInPart(IInteractionWindow window)
        {
            if (window == null)
                return null;
            return window.GetCurrentPart() ?? window.GetRootPart();
        }

        /// <summary>The datum picked or made, once the command has run.</summary>
        public IDatum PickedDatum { get; private set; }

        public string Name
        {
            get { return "Show Datum"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            Matrix projection = Window.ActiveView.Projection;
            IPlane datumPlane = plane ?? TryGetOrientedPlane(selection, projection, standardizeOrientation);
            if (datumPlane == null && Window.ShowSection)
                datumPlane = standardizeOrientation ? Annotation.TryGetOrientedPlane(Window.SectionPlane, projection, false) : Window.SectionPlane;
            IPart target = part ?? CreateInPart(Window);
            if (datumPlane == null || target == null)
                throw CommandException.Create(Name);

            IDatum datum;
            bool found = allowSSDatum
                ? DatumHelper.TryGetFirstReferenceDatumOnAPlane(target, datumPlane, Window.VisualOverrides, out datum)
                : DatumHelper.TryGetFirstNonSSReferenceDatumOnAPlane(target, datumPlane, Window.VisualOverrides, out datum);
            if (!found)
                datum = Datum.CreateComplete(target, datumPlane, DatumType.Reference, null, generateName);

            var visibility = datum as IHasVisibility;
            if (makeVisible && visibility != null && !AppearanceHelper.IsVisible(visibility, Window.VisualOverrides))
                Window.VisualOverrides.SetVisibleOverride(visibility, true);

            Window.ActiveDatum = datum;
            PickedDatum = datum;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
