/*
 * Abstract base for tool handlers that let the user pick mesh bodies by clicking in the view or in
 * the tree, keeping an ordered list of selection points as targets. Each pick toggles: a body
 * already in the list is removed, otherwise it is appended; then highlighting is rebuilt and the
 * subclass's ExecuteCommand runs. The alive views of the list leave out targets that are null or
 * deleted, and each alive target gets a colored overlay through an OverlayAppearanceTracker, which
 * is cleared on every rebuild and on disable. While enabled, the handler listens to the window's
 * preselection hit-list changes so that face hits are upselected to bodies.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using OblaLio.Collections;
using OblaLio.Geometry;
using System.Linq;
using System.Drawing;

namespace OblaLio.UserInterface
{
    internal abstract class BaseMeshClickHandler : BaseToolHandler
    {
        public enum ToolMode
        {
            PickingMeshBodies,
            PickingFaces
        }

        /// <summary>
        /// Read through Mode, which holding Alt forces to PickingMeshBodies whatever this field
        /// holds.
        /// </summary>
        private ToolMode mode = ToolMode.PickingMeshBodies;

        /// <summary>
        /// Called after every pick; subclasses decide from the targets whether a command can run.
        /// Callers in this class ignore the return value.
        /// </summary>
        public abstract bool ExecuteCommand();

        protected BaseMeshClickHandler(IInteractionWindow window) : base(window)
        {
        }

        private readonly List<ISelectionPoint> targetPoints = new List<ISelectionPoint>();
        /// <summary>
        /// When false, no per-target overlays are set, though the tracker is still cleared.
        /// </summary>
        protected bool UseOverlay = true;
        protected readonly OverlayAppearanceTracker overlayAppearanceTracker = new OverlayAppearanceTracker();

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Ignores a repeated value, so the event handler is subscribed once per enable and
                // removed once per disable.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                if (value)
                {
                    Window.PreselectionHitListChanged += PreselectionHitListChanged;
                }
                else
                {
                    Window.PreselectionHitListChanged -= PreselectionHitListChanged;
                    // Disabling removes every overlay this handler set.
                    overlayAppearanceTracker.Clear(Window);
                }
            }
        }

        protected ReadOnlyCollection<ISelectionPoint> AliveTargetPoints
        {
            get
            {
                // Builds a new filtered list on each access, so later changes to the target list
                // do not alter a result already taken; null or deleted targets stay in
                // TargetPoints but are left out here.
                return new ReadOnlyListWrapper<ISelectionPoint>(targetPoints
                                                                    .Where(sp => sp.Target != null && !sp.Target.IsDeleted)
                                                                    .ToList());
            }
        }

        protected List<ISelectionPoint> TargetPoints
        {
            // The raw list, dead entries included; subclasses edit it directly.
            get { return targetPoints; }
        }

        protected ReadOnlyCollection<IEvaluation> AliveTargets
        {
            get { return new ReadOnlyListWrapper<IEvaluation>(AliveTargetPoints.Select(sp => sp.Target).ToList()); }
        }

        protected ReadOnlyCollection<IEvaluation> Targets
        {
            // Unlike AliveTargets, this includes null and deleted targets.
            get { return new ReadOnlyListWrapper<IEvaluation>(targetPoints.Select(sp => sp.Target).ToList()); }
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            var mesh = target as IMesh;
            if (mesh == null)
                return false;
            // Only meshes that are not already targets are valid, so meshes already picked are
            // rejected; the two flags are not consulted.
            return !targetPoints.Any(sp => sp.Target != null && sp.Target.Equals(mesh));
        }

        protected virtual void UpdateHighlighting()
        {
            UpdateHighlighting(null);
        }

        private ToolMode Mode
        {
            get
            {
                // Alt overrides the stored mode for as long as it is held.
                if (ModifierKeyHelper.IsPressed(Keys.Alt))
                    return ToolMode.PickingMeshBodies;
                return mode;
            }
            set { mode = value; }
        }

        private void UpdateHighlighting(FillStyle? fillStyle)
        {
            IInteractionWindow window = Window;
            // Clears all overlays first and then adds one per alive target, so removed or deleted
            // targets lose their highlight.
            overlayAppearanceTracker.Clear(window);
            foreach (var target in AliveTargets)
            {
                UpdateHighlighting(target, fillStyle);
            }
        }

        protected virtual void UpdateHighlighting(IEvaluation eval, FillStyle? fillStyle)
        {
            if (!UseOverlay || eval == null)
                return;
            var view = Window.ActiveView;
            // Blue is the fallback for a target without a color. Otherwise GetBodyColor may
            // replace it, and the result is blended with the body's appearance color using a
            // factor of 64.
            var neutralColor = Color.Blue;
            var hasColor = eval as IHasColor;
            if (hasColor != null)
            {
                view.GetBodyColor(hasColor, SelectionStyle.Primary, ref neutralColor);
                neutralColor = ColorHelper.BlendColors(AppearanceHelper.GetColor(hasColor, Window.VisualOverrides), neutralColor, 64);
            }
            var overlay = new OverlayAppearance(fillStyle, neutralColor);
            overlayAppearanceTracker.SetOverlayAppearance(Window, eval, overlay);
        }

        public virtual void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            ToolHelper.UpselectFacesToBodies(e);
        }

        public virtual bool CanClick()
        {
            return true;
        }

        public override void StartClick(ILine cursorRay)
        {
            SelectionPoint target = CurrentContext.PreselectionPoint;
            // An empty preselection, such as a click on nothing, clears every target; otherwise
            // the preselected point is toggled.
            if (target.IsEmpty)
            {
                if (targetPoints != null)
                    targetPoints.Clear();
            }
            else
            {
                AddNewMeshBodyTarget(target);
            }
            // Highlighting and the command run on both paths, so clearing also removes the
            // overlays.
            UpdateHighlighting();
            ExecuteCommand();
        }

        protected virtual void AddNewMeshBodyTarget(SelectionPoint targetPoint)
        {
            var target = targetPoint.Target;
            // Only IMesh or INominalBody targets are taken; anything else leaves the list
            // unchanged.
            if (!(target is IMesh) && !(target is INominalBody))
                return;

            // Toggle: RemoveAll deletes every entry equal to the target, and the point is appended
            // only when nothing was removed. Example: picking A, B, A leaves [B].
            if (targetPoints.RemoveAll(sp => sp.Target != null && sp.Target.Equals(target)) == 0)
                targetPoints.Add(targetPoint);
        }

        public override string Hint
        {
            get { return string.Empty; }
        }

        public virtual bool TreeClicked(IEvaluation obj)
        {
            switch (Mode)
            {
                case ToolMode.PickingMeshBodies:
                    // Datums pass this check but AddNewMeshBodyTarget ignores them, so a datum
                    // click reports handled and only re-runs highlighting and the command.
                    if (!(obj is IMesh) && !(obj is INominalBody) && !(obj is IDatum))
                        return false;
                    AddNewMeshBodyTarget(new SelectionPoint(obj));
                    UpdateHighlighting();
                    ExecuteCommand();
                    return true;
                case ToolMode.PickingFaces:
                    return true; // also true, we don't really do anything
            }
            return true;
        }
    }
}
