using System;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Adds a general view of a part to a drawing sheet, placed at the point picked on the sheet
    /// and turned by the orientation given. A user scale gives the view a scale of its own;
    /// otherwise the view follows the sheet's scale, which a sheet scale given first sets. The
    /// command is applied again while the user moves the view (each apply replaces the view the
    /// last one made) and <see cref="Applied"/> tells the tool the new view; <see cref="Completed"/>
    /// is raised when the command is completed.
    /// </summary>
    public sealed class AddGeneralViewCommand : ICommand, ICommandWithAbortNotification
    {
        /// <summary>The name an exploded view's configuration is given, before its number.</summary>
        public static readonly string ExplodedView = "Exploded View";

        private readonly IDrawingSheet sheet;
        private readonly IPart rootPart;

        /// <summary>
        /// userScale is the view's own scale (null: the view follows the sheet scale); sheetScale,
        /// when given, is set on the sheet before the view is made.
        /// </summary>
        public AddGeneralViewCommand(IDrawingSheet sheet, IPart rootPart, Matrix orientation, Point3D pickPoint,
            DrawingViewRenderingModes renderModes, double? userScale, double? sheetScale)
        {
            Argument.IsNotNull("sheet", sheet);
            Argument.IsNotNull("rootPart", rootPart);
            this.sheet = sheet;
            this.rootPart = rootPart;
            Orientation = orientation;
            PickPoint = pickPoint;
            RenderModes = renderModes;
            UserScale = userScale;
            SheetScale = sheetScale;
            State = CommandState.Created;
        }

        public event EventHandler Applied;

        public event EventHandler Completed;

        public IPart RootPart
        {
            get { return rootPart; }
        }

        public Matrix Orientation { get; set; }

        public Point3D PickPoint { get; set; }

        public DrawingViewRenderingModes RenderModes { get; set; }

        public double? UserScale { get; set; }

        public double? SheetScale { get; set; }

        /// <summary>The named view whose visibility the new view takes, if any.</summary>
        public INamedView NamedView { get; set; }

        /// <summary>The view made by the last apply.</summary>
        public IDrawingView NewView { get; private set; }

        public CommandState State { get; private set; }

        public string Name
        {
            get { return "Add General View"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            State = CommandState.Applying;
            if (NewView != null && !NewView.IsDeleted)
                NewView.Delete();
            NewView = null;

            if (SheetScale.HasValue)
                sheet.Scale = SheetScale.Value;

            IDrawingView view = UserScale.HasValue
                ? DrawingViewFactory.CreateScaledGeneralView(sheet, rootPart, Orientation, PickPoint, UserScale.Value)
                : DrawingViewFactory.CreateGeneralView(sheet, rootPart, Orientation, PickPoint);

            if (RenderModes == DrawingViewRenderingModes.LinkedToParent)
                view.SetRenderingToParent();
            else if (RenderModes.IsValid)
                view.SetIndependentRenderingMode(RenderModes.SystemRenderingMode.Value);

            if (NamedView != null)
                DrawingViewHelper.TryRestoreNamedViewOnDrawingView(NamedView, view);

            NewView = view;
            State = CommandState.Applied;
            if (Applied != null)
                Applied(this, EventArgs.Empty);
        }

        public void Complete()
        {
            State = CommandState.Completed;
            if (Completed != null)
                Completed(this, EventArgs.Empty);
        }

        public void Finally(bool succeeded)
        {
        }

        public void Aborted()
        {
            State = CommandState.Cancelled;
        }
    }
}
