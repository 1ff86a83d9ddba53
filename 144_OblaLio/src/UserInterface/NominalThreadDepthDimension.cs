/*
 * Shows an editable depth dimension for a single selected nominal thread that has a depth.
 * CanCreate and CreateAndActivate both go through GetSingleSelectedBlindNominalThread, and
 * CreateAndActivate then builds the directed-distance geometry, clears existing dimensions of this
 * type under the root UI object, adds the new one and calls Updated. Update rebuilds the geometry
 * and target point from the thread's current depth. A confirmed edit reaches
 * SetNominalThreadDepthCommand through the SetValue handler. Exceptions along these paths are
 * swallowed and turned into false or null.
 */
using System;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal partial class NominalThreadDepthDimension : EvaluationUIDimension<INominalThread>
    {
        private NominalThreadDepthDimension(INominalThread nomThread, UIObject parent, IUIDimensionGeometry geometry)
            : base(nomThread, parent, geometry)
        {
            // Routes each value the user enters into the dimension text to the depth command
            // below.
            SetValue += NominalThreadDepthDimension_SetValue;
        }

        public static bool CanCreate(IInteractionWindow window)
        {
            try
            {
                // Any exception during the selection lookup counts as "cannot create", so callers
                // never see it.
                return GetSingleSelectedBlindNominalThread(window) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static NominalThreadDepthDimension CreateAndActivate(IInteractionWindow window)
        {
            try
            {
                var nomThread = GetSingleSelectedBlindNominalThread(window);
                if (nomThread == null)
                    return null;

                var geometry = GetDimensionGeometry(nomThread);

                if (geometry == null)
                    return null;

                // The collection of this dimension type under the root is cleared before the new
                // one is added.
                new UIObjectCollection<NominalThreadDepthDimension>(window.RootUIObject).Clear();
                var dimension = new NominalThreadDepthDimension(nomThread, window.RootUIObject, geometry);
                window.RootUIObject.Add(dimension);

                // Runs the first Update so the geometry and target point match the thread before
                // the dimension is returned.
                dimension.Updated();

                return dimension;

            }
            catch (Exception)
            {
                try
                {
                    // On failure the same collection is cleared again so no half-built dimension
                    // stays attached; a second failure here is ignored.
                    new UIObjectCollection<NominalThreadDepthDimension>(window.RootUIObject).Clear();
                }
                catch (Exception)
                {
                }
                return null;
            }
        }

        private static INominalThread GetSingleSelectedBlindNominalThread(IInteractionWindow window)
        {
            try
            {
                if (window == null || window.ActiveView == null)
                    return null;

                var rootContext = window.RootContext;
                if (rootContext == null)
                    return null;

                var selection = rootContext.SingleSelection;

                if (selection == null)
                    return null;

                // The selection can be the thread itself or something under it; GetParentOrSelf
                // walks up to the enclosing thread.
                var nomThread = selection.GetParentOrSelf<INominalThread>();

                if (nomThread == null)
                    return null;

                // Through threads have no depth, so they are not dimensioned
                if (!nomThread.Depth.HasValue)
                    return null;

                return nomThread;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Anchors the dimension at StartPointForDepth and points it opposite the thread's outward
        /// axis. Returns null for a deleted thread, a missing axis, start point or depth, or any
        /// exception.
        /// </summary>
        private static DirectedDistanceUIDimensionGeometry GetDimensionGeometry(INominalThread nomThread)
        {
            try
            {
                if (nomThread == null || nomThread.IsDeleted)
                    return null;

                var outwardAxis = NominalThreadHelper.GetOutwardAxis(nomThread);

                if (outwardAxis == null)
                    return null;

                var startPoint = nomThread.StartPointForDepth;
                if (startPoint == null)
                    return null;

                Point3D basePoint = startPoint.Value;

                var depth = nomThread.Depth;
                if (depth == null)
                    return null;

                // The direction is the negated outward axis direction.
                return new DirectedDistanceUIDimensionGeometry(basePoint,
                    -outwardAxis.Direction);
            }
            catch (Exception)
            {
                return null;
            }
        }


        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Only an Ok result applies the new depth; any other result leaves the thread unchanged.
        /// </summary>
        private void NominalThreadDepthDimension_SetValue(object sender, DimensionChangedEventArgs e)
        {
            if (e.Result != SnapEditFormResult.Ok)
                return;

            var newDepth = e.NewValue;

            // The command receives the dimensioned thread as a one-element array together with the
            // entered depth.
            SetNominalThreadDepthCommand.Execute(Window, new[] { DefiningEvaluation },
                newDepth);
        }

        public override bool AllowChangingReferenceDirection
        {
            get { return false; }
        }

        public override bool AllowReanchoring
        {
            get { return false; }
        }

        private void Updated(object sender, EventArgs e)
        {
            Updated();
        }

        /// <summary>
        /// Removes the dimension from its parent if it has one, otherwise disposes it; exceptions
        /// are ignored.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionEventArgs e)
        {
            try
            {
                if (Parent != null)
                {
                    Parent.Remove(this);
                }
                else
                {
                    Dispose();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns false when the base update fails, the thread has no depth, or building the
        /// geometry or target throws; otherwise it stores the geometry and sets the target to base
        /// point plus direction times depth. Example: base (0,0,0), direction (0,0,-1), depth 5
        /// gives target (0,0,-5).
        /// </summary>
        protected override bool Update(INominalThread nativeEval)
        {
            if (!base.Update(nativeEval))
                return false;

            var depthNull = nativeEval.Depth;

            if (!depthNull.HasValue)
                return false;

            var depth = depthNull.Value;

            try
            {
                var geometry = GetDimensionGeometry(nativeEval);

                if (geometry != null)
                    Geometry = geometry;

                TargetPoint = geometry.Evaluate(Point3D.Origin).BasePoint.Value + geometry.Direction * depth;

            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
