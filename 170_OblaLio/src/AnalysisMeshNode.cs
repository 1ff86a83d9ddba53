/*
 * Shows an analysis mesh as a leaf node whose check state follows both its own visibility and that
 * of the object it belongs to. UpdateCore picks which parent object's visibility counts, and
 * GetNodeVisibilityCommand yields one command that flips the mesh's own visibility in the active
 * window.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio {
    [NodeHelperType(typeof(IAnalysisMeshAspect)), TargetInfo(typeof(object))]
    class AnalysisMeshNode : EvaluationNode<IAnalysisMeshAspect> {
        public AnalysisMeshNode(StructureTreeView treeView, IAnalysisMeshAspect obj)
            : base(treeView, obj) {
        }

        public override ICollection<IEvaluation> GetChildren() {
            return CollectionHelper.Collection<IEvaluation>(this.Evaluation);
        }

        public override bool CanHaveChildren {
            get { return false; }
        }

        public override void MenuOpening(MenuEventArgs e, int index) {
            e.InsertMenuItem(index++, "DeleteNode");
            e.InsertMenuItem(index++, "Blocking.Validate");
            // Both insertions advance index, so for a non-negative starting index the menu is not
            // cancelled.
            e.Cancel = (index == 0);
        }
        protected override bool UpdateCore(UpdateChildren updateChildren, IAnalysisMeshAspect evaluation, IInteractionContext nativeContext) {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            IAnalysisMeshAspect mesh = evaluation;
            this.Text = Resources.AnalysisMesh;
            IInteractionWindow iw = InteractionWindow.ActiveWindow;
            IEvaluation ev = null;

            // Visibility comes from the beam's sketch curve when the parent is a beam with one,
            // from the beam itself when it has none, and otherwise from the mesh parent.
            IBeam beam = mesh.Parent as IBeam;
            if (beam != null)
            {
                ev = beam;
                OblaLio.Sketch.ISketchCurve curve = null;
                OblaLio.Sketch.CurveFolder.TryGetSketchCurveFromBeam(beam, out curve);
                if (curve != null)
                    ev = curve;               
            }
            IHasVisibility visInfo = null;
            if (ev != null)
            {
                visInfo = ev as IHasVisibility;
            }
            else
            {
                visInfo = mesh.Parent as IHasVisibility;
            }
            // With no visibility information the parent counts as visible; the active window's
            // overrides are applied only when a window is active.
            bool parentVisible = (visInfo == null) || AppearanceHelper.IsVisible(visInfo, iw != null ? iw.VisualOverrides : null);
            this.State = TreeView.GetVisibilityOrLayerVisibility(mesh);
            // Any state other than No is replaced by the parent's visibility: YesByLayer under a
            // hidden beam becomes No, and NoByLayer under a visible beam becomes Yes.
            if (this.State!= CheckState.No)
                this.State = parentVisible ? CheckState.Yes : CheckState.No;
            return true;
        }

        public override void GetNodeVisibilityCommand(List<ICommand> visibilityCommands, List<StructureNode> nodes, bool showSpecificDesignNodes) {            
            ICollection<IEvaluation> selEvals = new Set<IEvaluation>();            
            selEvals.Add(this.Evaluation);
            // The command shows the mesh when it is hidden and hides it when shown, judged without
            // window overrides.
            bool isVisible = AppearanceHelper.IsVisible(this.Evaluation, null);
            ICommand showCommand = new ChangeObjectVisibilityCommand(
                        InteractionWindow.ActiveWindow,
                        show: !isVisible,
                            selEvals, toggle: false, expandAfterShow: false);
            visibilityCommands.Add(showCommand);
        }

        public override int GetImage(out int overlayIndex) {
            overlayIndex = -1;
            return StructureViewImages.AnalysisMesh;
        }
    }
}
