using System;
using System.Linq;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handles joining caes to fill in gaps
    /// </summary>
    internal class CaeJoinHandler : AbstractClickInteractionHandler, IToolGuide
    {
        /// <summary>
        /// Handler states
        /// </summary>
        public enum ToolMode
        {
            /// <summary>
            /// Allow the choice of 2 need to select target
            /// </summary>
            SelectTarget,

            /// <summary>
            /// Need to choose the mate
            /// </summary>
            SelectTool
        }

        /// <summary>
        /// Two-step state: SelectTarget picks closed-body faces or a sketch curve, SelectTool picks
        /// the face to replace them with or the curve to join to. Reset always returns it to
        /// SelectTarget.
        /// </summary>
        private ToolMode mode;
        /// <summary>
        /// When true, the preselected curve is left unchanged by the corner trim and only the
        /// first-picked curve is modified.
        /// </summary>
        private bool trimOne;
        public bool TrimOne
        {
            get { return trimOne; }
            set { trimOne = value; }
        }
        private List<INominalFace> targetNomFaces = new List<INominalFace>();
        private SelectionPoint targetSketchCurveSelectionPoint = SelectionPoint.Empty;

        /// <summary>
        /// A nominal face survives hit-list paring only if its area is below this multiple of the
        /// smallest hit face. With a smallest face of 4.0, faces under 5.0 are kept and a 6.0 face
        /// is dropped.
        /// </summary>
        private const double areaFudge = 1.25; // Penalty applied to faces that are great area
        /// <summary>
        /// Area cache keyed by face so repeated hover events don't query the modeler each time;
        /// emptied on every reset.
        /// </summary>
        private Dictionary<INominalFace, double> nomFaceAreas = new Dictionary<INominalFace, double>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="window"></param>
        public CaeJoinHandler(IInteractionWindow window) : base(window) { }

        /// <summary>
        /// Holding Control while in SelectTool reports SelectTarget, so the user can add more
        /// target faces without leaving the tool step. The stored field is not changed.
        /// </summary>
        private ToolMode Mode
        {
            get
            {
                switch (mode)
                {
                    case ToolMode.SelectTarget: return ToolMode.SelectTarget;
                    case ToolMode.SelectTool:

                        if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
                        {
                            return ToolMode.SelectTarget;
                        }
                        else
                        {
                            return ToolMode.SelectTool;
                        }

                    default: return mode;
                }
            }
            set { mode = value; }
        }

        /// <summary>
        /// Hint
        /// </summary>
        public string Hint => string.Empty;

        /// <summary>
        /// Import because this tracks when we're enabled or not
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Guard keeps event handlers from being subscribed twice or removed when never
                // added.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                SetCommandHandlers(value);

                if (value)
                    Window.PreselectionChanged += Window_PreselectionChanged;
                else
                    Window.PreselectionChanged -= Window_PreselectionChanged;

                if (value)
                    Window.PreselectionHitListChanged += window_PreselectionHitListChanged;
                else
                    Window.PreselectionHitListChanged -= window_PreselectionHitListChanged;

                // Clear overlays. Hopefully the tessellation warmup and whatnot is enough
                // to keep us from _really_ hanging
                if (!value)
                    ((IHostWindow)Window).ClearAllOverlayAppearances();
            }
        }

        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            // Note this may get hit after the mouse moves away because the state isn't reset, just the selected
            // points cleared. Don't assume that preselection point is valid and IsEmpty check here
            if (Mode == ToolMode.SelectTool && !targetSketchCurveSelectionPoint.IsEmpty)
            {
                // Previews the corner join live as the mouse moves over a second curve; an empty
                // or stale preselection point is handled by TryGetPoint returning false.
                ApplySketchExtend(this.CurrentContext.PreselectionPoint);
            }
        }

        /// <summary>
        /// Discard nominal faces unless there's no other face option. This is necessary because many
        /// modeler faces are represented by sliver faces and boiling those away is a pain
        /// </summary>
        private void window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // Bail if we're not in the right mode
            if (e.Hitlist.Count == 0 || Mode != ToolMode.SelectTarget)
                return;
            
            // OK, first, try to find the nominal face with the smallest area. Keep track
            // of this because we're going to compare all the other faces against it
            double minFaceArea = 0;
            // Only nominal face hits take part in the minimum; other hit kinds are ignored here
            // and passed through unchanged below.
            INominalFace smallestNomFace = null;
            foreach (SelectionHit hit in e.Hitlist)
            {
                INominalFace nomFace = hit.TargetEvaluation as INominalFace;
                if (nomFace == null)
                    continue;
                if (smallestNomFace == null) {
                    smallestNomFace = nomFace;
                    minFaceArea = GetFaceArea(nomFace);
                } else {
                    double area = GetFaceArea(nomFace);
                    if (area < minFaceArea) {
                        smallestNomFace = nomFace;
                        minFaceArea = area;
                    }
                }
            }

            // All done if we didn't find any faces (smallestNomFace will be null)
            if (smallestNomFace == null)
                return;

            // OK, pare away any face hits that are to o large. We don't want to fiddle
            // with the hit order of SelectionHits, so just leave everything that isn't a
            // nominal face
            SelectionHitList pared = new SelectionHitList();
            // Non-face hits keep their original order; kept face hits are rebuilt as new
            // SelectionHit objects.
            foreach (SelectionHit hit in e.Hitlist)
            {
                INominalFace nomFace = hit.TargetEvaluation as INominalFace;
                if (nomFace == null)
                    pared.Add(hit);
                else if (GetFaceArea(nomFace) < (minFaceArea * areaFudge))
                    pared.Add(new SelectionHit(nomFace, hit.ApproximatePoint, hit.DistanceAlong));
            }

            // Done. Note updates are done by pass-by-reference
            e.Hitlist.Clear();
            // The event args list is edited in place so the window sees the pared list.
            e.Hitlist.AddRange(pared);
        }

        // In some cases there could be faces that aren't cached in the dictionary, so we make
        // sure we always get one
        private double GetFaceArea(INominalFace nomFace)
        {
            double area;
            if (!nomFaceAreas.TryGetValue(nomFace, out area))
            {
                // Faces missing from the cache are measured on first use and stored, so the lookup
                // never fails.
                area = nomFace.ModelerFace.Area;
                nomFaceAreas[nomFace] = area;
            }
            return area;
        }
        #region IToolHandler & IToolGuide Members

        /// <summary>
        /// Start the handler
        /// </summary>
        /// <param name="cursorRay"></param>      
        public override void StartClick(ILine cursorRay)
        {

            SelectionPoint preselectionPoint = this.CurrentContext.PreselectionPoint;

            // If there's nothing preselected, clear and return
            if (preselectionPoint.IsEmpty)
            {
                // Clicking empty space drops any partial selection and aborts the running command,
                // then lets the window clear its selection.
                ResetState();
                ((IHostWindow)Window).HandleSelection(CurrentContext);
                return;
            }

            // OK, we made a selection, process
            switch (Mode)
            {
                // Mode is read through the property, so a Control-click in SelectTool is treated
                // as another target pick.
                case ToolMode.SelectTarget:
                    SelectTarget(preselectionPoint);
                    break;
                case ToolMode.SelectTool:
                    SelectTool(preselectionPoint);
                    break;
            }
            ((IHostWindow)Window).UpdateScenes();
        }

        /// <summary>
        /// Select Target done here
        /// </summary>
        /// <param name="preselectionPoint"></param>
        private void SelectTarget(SelectionPoint preselectionPoint)
        {
            IEvaluation target = preselectionPoint.Target;
            bool isTarget = target is INominalFace;

            if (isTarget)
            {
                // Commit the target and move on to the next state
                using (new KeyOverrider(System.Windows.Forms.Keys.Control)) // fix: 15367 - commit and then force the control state
                    ((IHostWindow)Window).HandleSelection(CurrentContext);

                // Targets are taken from the whole committed selection, which can hold several
                // faces gathered across Control-clicks.
                targetNomFaces = new List<INominalFace>(Walk.Filter<INominalFace>(CurrentContext.Selection));
                Mode = ToolMode.SelectTool;
            }
            else if (target is ISketchCurve) {
                // The point, not just the curve, is kept because its saved position tells
                // TrimCorner which end of the curve to join.
                targetSketchCurveSelectionPoint = preselectionPoint;
                ((IHostWindow)Window).HandleSelection(CurrentContext);
                Mode = ToolMode.SelectTool;
            }
        }

        /// <summary>
        /// Select Tool done here
        /// </summary>
        /// <param name="preselectionPoint"></param>
        private void SelectTool(SelectionPoint preselectionPoint)
        {
            IEvaluation target = preselectionPoint.Target;

            // target can either be modeler faces or a sketch curve
            if (targetNomFaces.Count > 0)
            {
                // First try to make sure we're hitting a face
                INominalFace nomFace = target as INominalFace;
                // Clicks on anything other than a face do nothing, leaving the tool step active.
                if (nomFace == null)
                    return;

                // OK, commit if we're good
                ICommand replaceFace = new ReplaceFacesCommand(((IHasRootContext)Window).RootContext, targetNomFaces, CollectionHelper.Create<IEvaluation>(nomFace));
                // State is kept when the command fails so the user can pick another replacement
                // face.
                if (Session.Current.ExecuteCommand(replaceFace))
                    ResetState();
            }
            else if (!targetSketchCurveSelectionPoint.IsEmpty)
            {
                if (!ApplySketchExtend(preselectionPoint))
                    return;
                ((IHostWindow)Window).Session.CompleteCommand(false);
                ResetState();
            }
        }

        /// <summary>
        /// Get the table of changes to trim the two selection points.
        /// </summary>
        private ModifiedCurveTable GetModifiedCurveTable(SelectionPoint preselectionPoint)
        {
            ISketchCurve targetCurve = preselectionPoint.Target as ISketchCurve;
            if (targetCurve == null)
                return null;

            Point3D targetPoint, currentPoint;
            // Both picks need up-to-date saved points; otherwise no table is produced.
            if (!TryGetPoint(targetSketchCurveSelectionPoint, out targetPoint) || !TryGetPoint(preselectionPoint, out currentPoint))
                return null;

            ISketchCurve toCurve = targetSketchCurveSelectionPoint.Target as ISketchCurve;
            if (toCurve == null)
                return null;

            // can't join a curve to itself
            if (toCurve == targetCurve)
                return null;

            var extendTable = new ModifiedCurveTable();
            bool validResult = SketchHelper.TrimCorner(toCurve, targetCurve, targetPoint, currentPoint, true, extendTable);
            if (validResult)
            {
                // Dropping the second curve's entry makes only the first-picked curve change.
                if (trimOne)
                    extendTable.RemoveKey(targetCurve);
                return extendTable;
            }

            return null;
        }

        /// <summary>
        /// Get the trim table and apply the changes. Will return if there is table.
        /// </summary>
        private bool ApplySketchExtend(SelectionPoint preselectionPoint)
        {
            if (targetSketchCurveSelectionPoint.IsEmpty)
                return false;

            var extendTable = GetModifiedCurveTable(preselectionPoint);
            bool hasTable;

            if (extendTable != null)
            {
                hasTable = true;
            }
            else
            {
                // An empty table is still applied so a preview from an earlier hover position is
                // replaced by no change.
                extendTable = new ModifiedCurveTable();
                hasTable = false;
            }
            SketchCurveModificationCommand.ApplyModification(((IHasRootContext)Window).RootContext, this.CurrentContext,
                Resources.TrimBothCommandName, SketchCommandType.TrimCorner, extendTable);

            return hasTable;
        }

        private static bool TryGetPoint(SelectionPoint selectionPoint, out Point3D point)
        {
            // A selection point without a saved position fails at once instead of asking for one.
            if (!selectionPoint.HasSavedPoint)
                return TryGetHelper.Failed(out point);

            return selectionPoint.GetSavedPointIfUpToDate(out point);
        }
        #endregion


        #region ITransientGeometryProvider Members

        /// <summary>
        /// Unused
        /// </summary>
        public void InitFromSelection()
        {

        }

        /// <summary>
        /// Process Escape (clear out tool state)
        /// </summary>
        /// <returns></returns>
        public bool ProcessEscape()
        {
            switch (Mode)
            {
                case ToolMode.SelectTarget:
                    return false;
                // Escape only consumes the key mid-operation; in SelectTarget it is left for other
                // handlers.
                case ToolMode.SelectTool:
                    ResetState();
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Is the item valid for this state
        /// </summary>
        /// <param name="selection"></param>
        /// <param name="initializing"></param>
        /// <returns></returns>
        public bool IsValid(IEvaluation selection, bool initializing)
        {
            switch (Mode)
            {
                case ToolMode.SelectTarget:
                    return IsValidSelectingTarget(selection);
                case ToolMode.SelectTool:
                    return IsValidSelectingTool(selection);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Is the target valid
        /// </summary>
        /// <param name="eval"></param>
        /// <returns>True or False</returns>
        private bool IsValidSelectingTarget(IEvaluation eval)
        {
            INominalFace nomFace = eval as INominalFace;
            if (nomFace != null)
                return ((IBodyWithFacesInternal)((IBodyForm)nomFace.Parent.Form).Body).IsClosedBody;
            else if (eval is ISketchCurve)
                return true;
            return false;
        }

        /// <summary>
        /// Is the tool valid
        /// </summary>
        /// <param name="eval"></param>
        /// <returns>True or False</returns>
        private bool IsValidSelectingTool(IEvaluation eval)
        {
            if (targetNomFaces.Count > 0)
            {
                INominalFace face = eval as INominalFace;
                if (face == null)
                    return false;

                // We need to have a selection of _something_ to replace. Otherwise what are we doing
                if (!targetNomFaces.Contains(face))
                    return true;
                else
                    return false;
            }
            else
            {
                // Curve-join mode only needs another sketch curve; joining a curve to itself is
                // rejected later when the table is built.
                return !targetSketchCurveSelectionPoint.IsEmpty && eval is ISketchCurve;
            }
        }

        /// <summary>
        /// Reset the state
        /// </summary>
        private void ResetState()
        {
            CurrentContext.ClearSelection();
            targetNomFaces.Clear();
            targetSketchCurveSelectionPoint = SelectionPoint.Empty;
            // The field is set directly because the Mode setter would have the same effect but
            // reads of Mode depend on Control.
            mode = ToolMode.SelectTarget;

            // Experimental: Kill the command when we're done. this will back out any preview sketching
            // that was done during extends.
            nomFaceAreas.Clear();
            ((OblaLio.SessionCore.ISessionCore)Session.Current).AbortCommand();
        }

        #endregion

        #region IToolGuide Members
        /// <summary>
        /// Add our Tool Guide buttons to the Tool Guide dialog
        /// </summary>
        /// <param name="dialog"></param>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSimplifyTarget"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSimplifySource"));
        }

        /// <summary>
        /// ToolGuide are always off for this handler
        /// </summary>
        public bool Locked
        {
            get { return false; }
        }

        // When the Tool Guide activates "original" mode, Reset() is called to let the
        // tool handlers reset so that they may report that they are locked or not.
        /// <summary>
        /// Should be hit when the state is reset
        /// </summary>
        public event EventHandler Reset;


        /// <summary>
        /// Hit the Reset Event handler if the handler is actively doing stuff
        /// </summary>
        public void OnReset()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Handlers 
        /// </summary>
        /// <param name="add"></param>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideSimplifyTarget",
                     new UICommandEventHandler(ToolGuideSimplifyTarget_Execute),
                     new EventHandler(ToolGuideSimplifyTarget_Update),
                     add);

            UICommandHelper.SetCommandHandlers("ToolGuideSimplifySource",
                     new UICommandEventHandler(ToolGuideSimplifySource_Execute),
                     new EventHandler(ToolGuideSimplifySource_Update),
                     add);
        }
        private void ToolGuideSimplifyTarget_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Mode = ToolMode.SelectTarget;
        }

        private void ToolGuideSimplifyTarget_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = (UICommand)sender;
            command.Checked = Mode == ToolMode.SelectTarget; // Synchronize with the real state
        }

        private void ToolGuideSimplifySource_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Mode = ToolMode.SelectTool;
        }

        private void ToolGuideSimplifySource_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = (UICommand)sender;
            command.Checked = Mode == ToolMode.SelectTool; // Synchronize with the real state
            // Replacement step stays disabled until at least one target face is held.
            command.Enabled = targetNomFaces.Count > 0;
        }
        #endregion
    }
}
