using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsWindow
    {
        /// <summary>
        /// Puts the active view at oldProjection, then moves it to newProjection, with animation
        /// when animate is true. Passing one matrix twice sets the view with no transition.
        /// </summary>
        public void SetMatrices(Matrix oldProjection, Matrix newProjection, bool animate)
        {
            GraphicsScene view = this.ActiveView;
            if (view == null)
                return;
            view.Projection = oldProjection;
            view.SetViewProjection(newProjection, false, animate);
        }
    }
}
