/*
 * Lets the spin command rotate a drawing view. Queries for the scene box, reorientability and
 * selection go straight to the view, while a new projection is written into the view's orientation
 * transform through a helper. An optional starting matrix is reported as the projection until the
 * first write clears it.
 */
using System;

using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// This class is used to extend the built-in Spin command on DrawingViews.  It passes the spin
    /// operations through to the drawing view and applies new orientations to it safely.
    /// </summary>
    public class DrawingViewSpinProxy : ISpinnable
    {
        private readonly IDrawingView spinView;
        /// <summary>
        /// While non-null, this is returned as the projection; null means the view's orientation
        /// transform is read instead.
        /// </summary>
        private Matrix initialRotation = null;

        public DrawingViewSpinProxy(IDrawingView view)
            : this(view, null)
        {
        }

        public DrawingViewSpinProxy(IDrawingView view, Matrix initialRotation)
        {
            this.spinView = view;
            this.initialRotation = initialRotation;
        }

        #region ISpinnable Members
        /// <summary>
        /// The autoscale flag is ignored; the spin command runs on the active window with this
        /// proxy as its target.
        /// </summary>
        public void AnimateProjectionCommand(Matrix newMatrix, bool autoscale)
        {
            SpinObjectCommand.Execute(InteractionWindow.ActiveWindow, this, newMatrix);
        }

        public Box GetSceneBox(Matrix trans)
        {
            return ((ISpinnable)spinView).GetSceneBox(trans);
        }

        public void OnStopAnimateProjection()
        {
        }

        public Matrix GetAutoScaleMatrix(Matrix trans, bool addMargin)
        {
            throw new NotImplementedException();
        }

        public bool IsReorientable
        {
            get { return ((ISpinnable)spinView).IsReorientable; }
        }

        public Matrix Projection
        {
            get { return initialRotation == null ? ((ITransformInstance)spinView.Orientation).Transform : initialRotation; }
            // Assigning the property never asks for an immediate redraw.
            set { SetProjectionInternal(value, false); }
        }

        public void UpdateProjection(Matrix projection, bool redrawNow)
        {
            SetProjectionInternal(projection, redrawNow);
        }
        #endregion

        public void SetProjectionInternal(Matrix projection, bool redrawNow)
        {
            // Views that can't be reoriented throw here, before any state changes.
            if (!IsReorientable)
                throw new NotSupportedException(Properties.Resources.SettingDependentViewMatrixException);

            // Clearing this makes later reads of Projection return the view's transform, which now
            // holds the new matrix.
            this.initialRotation = null;

            // The transform is assigned inside the helper's callback rather than directly on the
            // view.
            DrawingViewHelper.ChangeDrawingViewPropertySafely(spinView,
                new SetPropertyDelegate<IDrawingView>((view) => { ((ITransformInstance)spinView.Orientation).Transform = projection; }),
                true, true, null);
        }

        public IEvaluation GetSelectionInViewSpace(IEvaluation eval)
        {
            return ((ISpinnable)spinView).GetSelectionInViewSpace(eval);
        }
    }
}
