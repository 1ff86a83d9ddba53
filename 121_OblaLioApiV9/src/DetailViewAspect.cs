using System;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// The detail-view side of a drawing view (DrawingView.DetailView): how far it enlarges the
    /// view it details. Read through V19's DetailViewAspect.
    /// </summary>
    public class DetailViewAspect : Aspect<DrawingView>
    {
        /// <summary>
        /// Null for a view that is neither a detail view nor a projection.
        /// </summary>
        internal static DetailViewAspect GetAspect(OblaLio.Drawing.IDrawingView view)
        {
            return IsDetailView(view) ? new DetailViewAspect(view) : null;
        }

        private DetailViewAspect(OblaLio.Drawing.IDrawingView view) : base(view) { }

        /// <summary>
        /// The view's orientation type is checked again on each access, since the aspect can
        /// outlive it.
        /// </summary>
        private OblaLio.Drawing.IDrawingView View
        {
            get
            {
                OblaLio.Drawing.IDrawingView view = (OblaLio.Drawing.IDrawingView) Subject;
                if (!IsDetailView(view))
                    throw new InvalidOperationException("The drawing view is not a detail view.");
                return view;
            }
        }

        private static bool IsDetailView(OblaLio.Drawing.IDrawingView view)
        {
            OblaLio.Drawing.DrawingViewOrientationType type = view.OrientationType;
            return type == OblaLio.Drawing.DrawingViewOrientationType.Detail || type == OblaLio.Drawing.DrawingViewOrientationType.Projection;
        }

        /// <summary>
        /// The enlargement factor: the view's scale over its source view's scale.
        /// </summary>
        public double Enlargement
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    OblaLio.Drawing.IDrawingView view = View;
                    return view.Scale / view.Orientation.SingleDeterminantView.Scale;
                });
            }
            set
            {
                if (value < 0.01)
                    throw new ArgumentException("Invalid enlargement factor.", "value");
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
                {
                    OblaLio.Drawing.IDrawingView view = View;
                    OblaLio.Drawing.DrawingViewHelper.SetDrawingViewScaleIndependentCommand(view, value * view.Orientation.SingleDeterminantView.Scale);
                });
            }
        }
    }
}
