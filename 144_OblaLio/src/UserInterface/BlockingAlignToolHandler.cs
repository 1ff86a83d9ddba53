/*
 * Runs the blocking align tool: the user selects block vertices, edges or faces, then picks
 * reference points or objects, and an AlignBlockVerticesCommand is executed for the vertices of
 * that selection. The mode field, set by three tool-guide commands, decides what IsValid accepts
 * and what StartClick does with a click. Target mode passes the click to the window's selection,
 * and the reference modes pass it to HandleReferenceObject, which accumulates picks. Two points
 * for a line, three for a plane, or one pick yielding an axis or plane runs the command, after
 * which ResetSelection returns to Target mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class BlockingAlignToolHandler : BaseToolHandler
    {
        #region Enum

        /// <summary>
        /// Target builds the selection whose vertices go to the align command, while ReferenceLine
        /// and ReferencePlane collect the reference passed along with them.
        /// </summary>
        public enum ToolMode
        {
            Target,
            ReferenceLine,
            ReferencePlane
        }

        #endregion

        public BlockingAlignToolHandler(IInteractionWindow window) : base(window)
        {
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Returning on an unchanged value keeps the command handlers and the event
                // subscription from being attached or detached twice.
                if (value == IsEnabled) return;
                base.IsEnabled = value;
                SetCommandHandlers(value);
                if (value)
                    Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                else
                    Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
            }
        }

        #region Private Members

        private ToolMode mode;

        private ICollection<Point3D> referencePoints = new List<Point3D>();
        /// <summary>
        /// Point-giving picks add to both lists together, but line or plane picks add only to this
        /// one, so it can be longer than referencePoints.
        /// </summary>
        private ICollection<IEvaluation> referenceObjects = new List<IEvaluation>();

        #endregion

        #region IInteractionHandler

        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            // The preselection and initializing flags play no part; only the mode and the kind of
            // target decide the result.
            switch (mode)
            {
                case ToolMode.Target:
                    return target is IBlockVertex || target is IBlockEdgePoint || target is IBlockFace || target is IBlockEdge;
                case ToolMode.ReferenceLine:
                    // Reference modes accept anything that yields a point, plus objects giving an
                    // axis in line mode or a plane in plane mode.
                    return PlaneFactory.GetPointFromObject(target) != null || LineFactory.GetAxisFromObject(target) != null;
                case ToolMode.ReferencePlane:
                    return PlaneFactory.GetPointFromObject(target) != null || PlaneFactory.GetPlaneFromObject(target) != null;
            }
            return false;
        }

        public override void StartClick(ILine cursorRay)
        {
            IEvaluation preselection = CurrentContext.Preselection;
            // Clicking on nothing abandons the whole operation, returning references, selections
            // and mode to their starting state.
            if (preselection == null)
            {
                ResetSelection();
                CurrentContext.ClearSelection();
                return;
            }
            switch (mode)
            {
                case ToolMode.Target:
                    Window.HandleSelection(CurrentContext);
                    break;
                case ToolMode.ReferenceLine:
                case ToolMode.ReferencePlane:
                    // Both reference modes share one handler, which branches on mode itself.
                    HandleReferenceObject(preselection);
                    break;
            }
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideBlockingAlignSelectTarget"));
            // Line and plane are offered as a choice group beside the separate target button,
            // matching the three commands registered in SetCommandHandlers.
            dialog.AddButtonGroup(new[]
                                  {
                                      UICommandManager.Instance.GetUICommand("ToolGuideBlockingAlignSelectReferenceLine"),
                                      UICommandManager.Instance.GetUICommand("ToolGuideBlockingAlignSelectReferencePlane")
                                  }, ButtonGroupAlignment.Choice);
        }
                
        public void HandlePickboxOrKeyboardSelection(ICollection<IEvaluation> selections)
        {
            // Volumes win over faces: if any volume is present only the volumes become the
            // selection, and otherwise only the faces do. Input with neither, or empty input,
            // leaves the selection unchanged.
            if (!selections.Any())
                return;

            if (selections.OfType<IBlockVolume>().Any())
            {
                CurrentContext.Selection = selections.OfType<IBlockVolume>().Cast<IEvaluation>().ToList();
                return;
            }

            if (selections.OfType<IBlockFace>().Any())
            {
                CurrentContext.Selection = selections.OfType<IBlockFace>().Cast<IEvaluation>().ToList();
                return;
            }
        }

        #endregion

        #region Private Methods

        private void ResetSelection()
        {
            referencePoints.Clear();
            referenceObjects.Clear();
            CurrentContext.ClearSelection();
            CurrentContext.ClearSecondarySelection();
            // This also restores the window flags to the values the target command sets.
            mode = ToolMode.Target;
            Window.NextSelectionAlt = false;
            Window.ControlSelection = false;
        }

        private void HandleReferenceObject(IEvaluation preselection)
        {
            // The pick goes through the window's selection handling, with both flags set, before
            // it is recorded as a reference.
            Window.HandleSelection(CurrentContext, true, true);
            Point3D? point = PlaneFactory.GetPointFromObject(preselection);
            if (point != null)
            {
                referencePoints.Add((Point3D)point);
                referenceObjects.Add(preselection);
            }

            // The vertices to align come from the current selection: selected vertices as they
            // are, both ends of each edge and each face's vertices, with AddUnique used for the
            // edge and face vertices.
            List<IBlockVertex> vertices = CurrentContext.Selection.OfType<IBlockVertex>().ToList();
            foreach (IBlockEdge edge in CurrentContext.Selection.OfType<IBlockEdge>().ToList())
            {
                vertices.AddUnique(edge.StartVertex);
                vertices.AddUnique(edge.EndVertex);
            }
            foreach (IBlockFace face in CurrentContext.Selection.OfType<IBlockFace>().ToList())
            {
                vertices.AddUnique(face.BlockVertices);
            }

            if (mode == ToolMode.ReferenceLine)
            {
                // The count is checked after the Add above, so the click that supplies the second
                // point runs the command at once.
                if (referencePoints.Count() == 2)
                {
                    ApplyAlignBlockVerticesCommand(vertices, referenceObjects, AlignVerticesType.ReferenceLine);
                    return;
                }

                // With fewer than two points, a pick that itself yields an axis completes the
                // reference, and a pick giving neither just waits for the next click.
                ILine line = LineFactory.GetAxisFromObject(preselection);
                if (line != null)
                {
                    referenceObjects.Add(preselection);
                    ApplyAlignBlockVerticesCommand(vertices, referenceObjects, AlignVerticesType.ReferenceLine);
                }
            }
            if (mode == ToolMode.ReferencePlane)
            {
                // A plane needs three points, or one pick that yields a plane.
                if (referencePoints.Count() == 3)
                {
                    ApplyAlignBlockVerticesCommand(vertices, referenceObjects, AlignVerticesType.ReferencePlane);
                    return;
                }

                IPlane plane = PlaneFactory.GetPlaneFromObject(preselection);
                if (plane != null)
                {
                    referenceObjects.Add(preselection);
                    ApplyAlignBlockVerticesCommand(vertices, referenceObjects, AlignVerticesType.ReferencePlane);
                }
            }
        }

        private void ApplyAlignBlockVerticesCommand(ICollection<IBlockVertex> vertices,
            ICollection<IEvaluation> referenceObjects, AlignVerticesType type)
        {
            // Afterwards all reference state and selections are cleared, so the next alignment
            // starts again in Target mode.
            Session.Current.ExecuteCommand(new AlignBlockVerticesCommand(Window, vertices, referenceObjects, type));
            ResetSelection();
        }

        private void SetCommandHandlers(bool add)
        {
            // Each command's Execute and Update handlers are attached or detached together, under
            // the same names used in InitializeToolGuideDialog.
            UICommandHelper.SetCommandHandlers("ToolGuideBlockingAlignSelectTarget",
                ToolGuideBlockingAlignSelectTarget_Execute, ToolGuideBlockingAlignSelectTarget_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideBlockingAlignSelectReferenceLine",
                ToolGuideBlockingAlignSelectReferenceLine_Execute, ToolGuideBlockingAlignSelectReferenceLine_Update,
                add);
            UICommandHelper.SetCommandHandlers("ToolGuideBlockingAlignSelectReferencePlane",
                ToolGuideBlockingAlignSelectReferencePlane_Execute, ToolGuideBlockingAlignSelectReferencePlane_Update,
                add);
        }

        private void ToolGuideBlockingAlignSelectTarget_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            // Changing mode keeps the references already collected, so a point picked in line mode
            // still counts toward a plane's three.
            mode = ToolMode.Target;
            Window.NextSelectionAlt = false;
            Window.ControlSelection = false;
        }

        private void ToolGuideBlockingAlignSelectTarget_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            command.Enabled = true;
            // Checked follows the current mode, so the target button and the line/plane choice
            // show which mode is active.
            command.Checked = mode == ToolMode.Target;
        }

        private void ToolGuideBlockingAlignSelectReferenceLine_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            mode = ToolMode.ReferenceLine;
            // Reference modes turn on both of the window flags that Target mode and ResetSelection
            // turn off.
            Window.NextSelectionAlt = true;
            Window.ControlSelection = true;
        }

        private void ToolGuideBlockingAlignSelectReferenceLine_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            command.Enabled = true;
            command.Checked = mode == ToolMode.ReferenceLine;
        }

        private void ToolGuideBlockingAlignSelectReferencePlane_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            mode = ToolMode.ReferencePlane;
            Window.NextSelectionAlt = true;
            Window.ControlSelection = true;
        }

        private void ToolGuideBlockingAlignSelectReferencePlane_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = (UICommand)sender;
            command.Enabled = true;
            command.Checked = mode == ToolMode.ReferencePlane;
        }

        #endregion
    }
}
