/*
 * Shows an editable depth dimension for the broken-out section that is the current single
 * selection or a parent of it. The dimension is drawn as a directed distance from the section's
 * attachment point along the reverse of its plane's normal. CanCreate and CreateAndActivate both
 * find the section through GetSingleSelectedBrokenOutSection, and CreateAndActivate builds the
 * geometry with GetDimensionGeometry before adding the dimension to the window's root UI object.
 * Update places the target point at the depth multiplied by the view scale, and Value divides the
 * base value by that same scale, so the number shown and edited is the section depth. An accepted
 * edit writes the new depth back inside a session command.
 */
using System;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using Line=OblaLio.Geometry.Line;

namespace OblaLio.UserInterface
{
    internal partial class BrokenOutSectionDepthDimension : EvaluationUIDimension<IBrokenOutBoundaryHandle> {
        /// <summary>
        /// The depth dimension of the broken-out section whose boundary handle defines it.
        /// </summary>
        public BrokenOutSectionDepthDimension(IBrokenOutBoundaryHandle section, UIObject parent, IUIDimensionGeometry geometry)
            : base(section, parent, geometry) {
        }

        /// <summary>
        /// Any exception while finding the selection counts as not creatable instead of reaching
        /// the caller.
        /// </summary>
        public static bool CanCreate(IInteractionWindow window) {
            try {
                return GetSingleSelectedBrokenOutSection(window) != null;
            } catch (Exception e) {
                return false;
            }
        }

        public static BrokenOutSectionDepthDimension CreateAndActivate(IInteractionWindow window) {
            try {
                var section = GetSingleSelectedBrokenOutSection(window);
                if (section == null) return null;
                var dimGeometry = GetDimensionGeometry(section);
                if (dimGeometry == null) return null;
                // Existing depth dimensions under the root are cleared first, so the new one
                // replaces an earlier one instead of sitting beside it.
                new UIObjectCollection<BrokenOutSectionDepthDimension>(window.RootUIObject).Clear();
                var dim = new BrokenOutSectionDepthDimension(section, window.RootUIObject, dimGeometry);
                // The value info gives the dimension length formatting and the depth label.
                dim.SpecialValueInfo = new DepthValueInfo();
                window.RootUIObject.Add(dim);
                // Updated runs after the add so the geometry and target point exist before the
                // dimension is first shown.
                dim.Updated();

                return dim;
            } catch (Exception e) {
                // On failure the root is cleared of depth dimensions so a half-built one is not
                // left in place; the inner catch covers a window whose root cannot be reached.
                try {
                    new UIObjectCollection<BrokenOutSectionDepthDimension>(window.RootUIObject).Clear();
                } catch {
                    //Not valid command context
                }
                return null;
            }
        }

        private static IBrokenOutBoundaryHandle GetSingleSelectedBrokenOutSection(IInteractionWindow window) {
            try {
                if (window == null || window.ActiveView == null) return null;
                var rootContext = window.RootContext;
                if (rootContext == null) return null;
                var evalSel = rootContext.SingleSelection;
                if (evalSel == null) return null;
                // Either the selected object or its nearest broken-out boundary ancestor is
                // returned, so selecting a child of the section still finds it.
                return evalSel.GetParentOrSelf<IBrokenOutBoundaryHandle>();
            } catch (Exception e) {
                return null;
            }
        }

        private static DirectedDistanceUIDimensionGeometry GetDimensionGeometry(IBrokenOutBoundaryHandle handle) {
            try {
                if (handle == null || handle.IsDeleted) return null;
                IPlane plane = handle.Plane;
                if (plane == null) return null;
                var attachmentPoint = handle.AttachmentPoint;
                if (!attachmentPoint.HasValue) return null;
                // The line runs opposite the plane's Z direction from the attachment point, and
                // the three false flags go to the geometry unchanged.
                var line = new Line(attachmentPoint.Value,-plane.DirZ);
                return new DirectedDistanceUIDimensionGeometry(line.Origin, line.Direction, false, false, false);
            } catch (Exception e) {
                return null;
            }
        }

        protected override void Dispose(bool disposing) {
            try {
            } finally {
                base.Dispose(disposing);
            }
        }

        private void BrokenOutSectionDepthDimension_SetValue(object sender, UIDimension.DimensionChangedEventArgs e) {
            // Only a confirmed edit is applied; any other result leaves the depth as it was.
            if (e.Result != SnapEditFormResult.OK) return;
            double newValue = e.NewValue;
            IBrokenOutBoundaryHandle section = DefiningEvaluation;
            if (section == null || section.IsDeleted) return;
            // The assignment runs through ExecuteCommand under the ModifySectionDepth resource
            // name instead of setting the property directly.
            Session.Current.ExecuteCommand(Properties.Resources.ModifySectionDepth,delegate {
                                                 section.Depth = newValue;
                                           });
        }

        public override bool AllowChangingReferenceDirection {
            get { return false; }
        }

        public override bool AllowReanchoring {
            get { return false; }
        }

        private void Updated(object sender, EventArgs e) {
            Updated();
        }

        private void OnSelectionChanged(object sender, SelectionEventArgs e) {
            try {
                // With no parent the dimension disposes itself; otherwise it is removed from its
                // parent. Any exception is swallowed.
                if (Parent == null) Dispose();
                else Parent.Remove(this);

            } catch (Exception ex) {
            }
        }

        public override System.Collections.Generic.IList<Object> Values {
            get { return ArrayHelper.Array((Object)Value); }
        }

        public override double Value {
            get {
                double value = base.Value;  //Returns the non-scaled value.
                IBrokenOutBoundaryHandle section = DefiningEvaluation;
                if (section == null || section.IsDeleted) return value;
                //Find the section scale
                var view = section.GetParent<Drawing.IDrawingView>();
                if (view == null || view.IsDeleted) return value;
                double scale = view.Scale;
                // Dividing by the view scale turns the drawn length back into section depth: a
                // drawn length of 20 in a view of scale 2 reads as 10.
                return value*(1/scale);
            }
        }

        protected override bool Update(IBrokenOutBoundaryHandle nativeEval) {
            if (!base.Update(nativeEval)) return false;
            //Scale adjustment
            var view = nativeEval.GetParent<Drawing.IDrawingView>();
            // Without a live drawing view there is no scale, so the update reports failure.
            if (view == null || view.IsDeleted) return false;
            double scale = view.Scale;
            try {
                var dimGeometry = GetDimensionGeometry(nativeEval);
                if (dimGeometry != null) Geometry = dimGeometry;
                // The target lies depth times scale along the dimension direction from the base
                // point, so depth 5 in a scale 2 view lands 10 units away; any exception here
                // makes Update return false.
                TargetPoint = dimGeometry.Evaluate(Point3D.Origin).BasePoint.Value + dimGeometry.Direction*(nativeEval.Depth*scale);
            } catch (Exception e) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Supplies length formatting with the broken-out depth label as its short name.
        /// </summary>
        private class DepthValueInfo : OblaLio.Numeric.LengthValueInfo {
            public override string ShortName {
                get { return BrokenOutBoundaryHandlePropertiesProxy.DepthString; }
            }
        }
    }
}
