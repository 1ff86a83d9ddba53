using System;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Adds a projected view of a drawing view (or an auxiliary view of a piece of geometry in
    /// one) on the determinant's sheet, placed at the point picked on the sheet: the side of the
    /// determinant the point lies on gives the projection. The command is applied again while the
    /// user drags; each apply sets the view the last one made up again for the new point, and
    /// <see cref="Applied"/> tells the tool the view.
    /// </summary>
    public sealed class AddProjectedViewCommand : ICommand
    {
        public AddProjectedViewCommand(IEvaluation determinant, Point3D pickPoint, DrawingViewRenderingModes renderModes)
        {
            Argument.IsNotNull("determinant", determinant);
            Determinant = determinant;
            PickPoint = pickPoint;
            RenderModes = renderModes;
        }

        public event EventHandler Applied;

        /// <summary>The drawing view (or geometry in one) the new view is projected from.</summary>
        public IEvaluation Determinant { get; set; }

        public Point3D PickPoint { get; set; }

        public DrawingViewRenderingModes RenderModes { get; set; }

        /// <summary>The view made by the last apply (null when the point gives no projection).</summary>
        public IDrawingView NewView { get; private set; }

        public string Name
        {
            get { return "Add Projected View"; }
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
            IDrawingSheet sheet = Determinant as IDrawingView != null
                ? ((IDrawingView)Determinant).Parent
                : Determinant.GetParent<IDrawingSheet>();

            IDrawingView view = NewView != null && !NewView.IsDeleted ? NewView : null;
            if (!DrawingViewFactory.TryCreateOrSetupProjectedView(sheet, Determinant, PickPoint, ref view))
            {
                // The point gives no projection (it lies on the determinant): no view is shown.
                if (view != null && !view.IsDeleted)
                    view.Delete();
                NewView = null;
                return;
            }

            if (RenderModes == DrawingViewRenderingModes.LinkedToParent)
                view.SetRenderingToParent();
            else if (RenderModes.IsValid)
                view.SetIndependentRenderingMode(RenderModes.SystemRenderingMode.Value);

            NewView = view;
            if (Applied != null)
                Applied(this, EventArgs.Empty);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
