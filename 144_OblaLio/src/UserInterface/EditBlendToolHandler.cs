/*
 * Handles clicks and Ctrl key release in the edit-blend interaction and picks an action from the
 * current Mode, whether Control is held, whether the selection holds a face, and whether the
 * window is already in an edit blend. Depending on those, it starts an edit blend, restarts or
 * reapplies it with a recomputed face set, adds a plane on the preselected face, or deletes
 * planes. Reapply and restart always close the running edit blend first and start a new one only
 * when faces remain. The SwitchTo methods change tools on the window's tool stack and write Mode,
 * which Click and CtrlKeyUp then read.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.UICommands;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal class EditBlendToolHandler : AbstractClickInteractionHandler
    {
        /// <summary>
        /// Read by Click and CtrlKeyUp to choose an action. Written by the SwitchTo methods, by
        /// InitFromSelection and through the Mode property.
        /// </summary>
        private EditBlendMode mode;
        /// <summary>
        /// Within this class it is true only while a SwitchTo method that passed its guard is
        /// changing tools. It is set before the tool stack is touched and cleared once Mode is
        /// updated.
        /// </summary>
        private bool keepEditBlendTool;

        public EditBlendToolHandler(IInteractionWindow window) : base(window)
        {
        }

        /// <summary>
        /// Uses the preselection (the item under the cursor), not the selection. It does nothing
        /// unless that item is a face and a point on it was saved.
        /// </summary>
        internal void AddingPlane()
        {
            SelectionPoint preselectionPoint = this.CurrentContext.PreselectionPoint;
            INominalFace preselection = this.CurrentContext.Preselection as INominalFace;
            if ((preselection != null) && preselectionPoint.HasSavedPoint)
            {
                AddEditBlendPlaneCommand.AddBlendDatumOnFace(base.Window, preselection, preselectionPoint.ApproximatePoint.Value);
            }
        }

        /// <summary>
        /// SwitchToMoveTool runs only when the start command reports success. It also does nothing
        /// unless the window is in an edit blend.
        /// </summary>
        public void ApplyCommand()
        {
            if (StartEditBlendCommand.Execute(base.Window, false, this.CurrentContext.Selection))
            {
                this.SwitchToMoveTool();
            }
        }

        public override void Click(ILine cursorRay)
        {
            // The window updates the selection from this click first, so every test below sees the
            // selection after the click.
            base.Window.HandleSelection(this.CurrentContext);
            if (this.CurrentContext.Selection.Count != 0)
            {
                bool hasFace = false;
                foreach (IEvaluation evaluation in this.CurrentContext.Selection)
                {
                    if (evaluation is INominalFace)
                    {
                        hasFace = true;
                        break;
                    }
                }
                // With Control held, only Move and Section modes act, and only if a face is
                // selected. If an edit blend is running, the faces are reapplied; otherwise a new
                // one starts. For example, in Move mode with Ctrl, one face selected and no edit
                // blend, this runs ApplyCommand.
                if (ModifierKeyHelper.IsPressed(Keys.Control) && ((this.Mode == EditBlendMode.Move) || (this.Mode == EditBlendMode.Section)))
                {
                    if ((((this.Mode == EditBlendMode.Move) || (this.Mode == EditBlendMode.Section)) && hasFace) && base.Window.IsEditBlend())
                    {
                        this.ReapplyCommand();
                    }
                    else if ((((this.Mode == EditBlendMode.Move) || (this.Mode == EditBlendMode.Section)) && hasFace) && !base.Window.IsEditBlend())
                    {
                        this.ApplyCommand();
                    }
                }
                else if (!ModifierKeyHelper.IsPressed(Keys.Control) && (this.Mode == EditBlendMode.Select))
                {
                    if (hasFace)
                    {
                        this.RestartCommand();
                    }
                }
                else if ((this.Mode == EditBlendMode.AddPlane) && base.Window.IsEditBlend())
                {
                    this.AddingPlane();
                }
                else if ((this.Mode == EditBlendMode.RemovePlane) && base.Window.IsEditBlend())
                {
                    // The delete command gets an empty sketch-curve collection, not the current
                    // selection.
                    DeleteEditBlendPlaneCommand.Execute(base.Window, EmptyCollection<Sketch.IEditBlendSketchCurve>.Default);
                }
            }
        }

        /// <summary>
        /// Acts only in Select mode with a non-empty selection. Without an edit blend it starts one
        /// from the whole selection, with or without faces. With an edit blend it reapplies only if
        /// at least one face is selected.
        /// </summary>
        public virtual void CtrlKeyUp()
        {
            bool hasFace = false;
            IDesignContext activeContext = base.Window.GetActiveContext<IDesignContext>();
            if ((this.Mode == EditBlendMode.Select) && ((activeContext != null) && (activeContext.Selection.Count > 0)))
            {
                if (!base.Window.IsEditBlend())
                {
                    this.ApplyCommand();
                }
                else
                {
                    foreach (IEvaluation evaluation in activeContext.Selection)
                    {
                        if (evaluation is INominalFace)
                        {
                            hasFace = true;
                            break;
                        }
                    }
                    if (hasFace)
                    {
                        this.ReapplyCommand();
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing while an edit blend is running or when no design context is active. A
        /// non-empty selection starts an edit blend; an empty one puts the handler in Select mode.
        /// </summary>
        public virtual void InitFromSelection()
        {
            IDesignContext activeContext = base.Window.GetActiveContext<IDesignContext>();
            if (activeContext != null)
            {
                if (!base.Window.IsEditBlend() && (activeContext.Selection.Count > 0))
                {
                    this.ApplyCommand();
                }
                else if (!base.Window.IsEditBlend() && (activeContext.Selection.Count == 0))
                {
                    this.Mode = EditBlendMode.Select;
                }
            }
        }

        public bool KeepEditBlendTool
        {
            get => 
                this.keepEditBlendTool;
            set => 
                this.keepEditBlendTool = value;
        }

        public EditBlendMode Mode
        {
            get => 
                this.mode;
            set => 
                this.mode = value;
        }

        /// <summary>
        /// Toggles selected faces against the faces of the running edit blend. A selected face
        /// already in the blend is removed; a new one is added. For example, blend faces {A, B} and
        /// selection {B, C} give {C, A}. Non-face selections are ignored. If every face is toggled
        /// off, the blend is closed and not restarted.
        /// </summary>
        public void ReapplyCommand()
        {
            ICollection<IEvaluation> currentSelection = new Set<IEvaluation>();
            // The blend's faces are copied before the context null check, so Window.EditBlend must
            // be available whenever this runs.
            ICollection<INominalFace> oldFaces = new Set<INominalFace>(base.Window.EditBlend.Faces);
            IDesignContext activeContext = base.Window.GetActiveContext<IDesignContext>();
            if (activeContext != null)
            {
                foreach (IEvaluation evaluation in activeContext.Selection)
                {
                    INominalFace item = evaluation as INominalFace;
                    if (item != null)
                    {
                        if (oldFaces.Contains(item))
                        {
                            oldFaces.Remove(item);
                            continue;
                        }
                        currentSelection.Add(evaluation);
                    }
                }
            }
            foreach (INominalFace face3 in oldFaces)
            {
                currentSelection.Add(face3);
            }
            CloseEditBlendCommand.Execute(base.Window);
            if (currentSelection.Count > 0)
            {
                StartEditBlendCommand.Execute(base.Window, false, currentSelection);
            }
        }

        /// <summary>
        /// Unlike ReapplyCommand, the existing blend faces are discarded and only the selected
        /// faces are used. With no face selected, the blend is closed and stays closed.
        /// </summary>
        public void RestartCommand()
        {
            ICollection<IEvaluation> currentSelection = new Set<IEvaluation>();
            IDesignContext activeContext = base.Window.GetActiveContext<IDesignContext>();
            if (activeContext != null)
            {
                foreach (IEvaluation evaluation2 in activeContext.Selection)
                {
                    if (evaluation2 is INominalFace)
                    {
                        currentSelection.Add(evaluation2);
                    }
                }
            }
            CloseEditBlendCommand.Execute(base.Window);
            if ((currentSelection.Count > 0) && StartEditBlendCommand.Execute(base.Window, false, currentSelection))
            {
                this.SwitchToMoveTool();
            }
        }

        /// <summary>
        /// The mouse operation is chosen after Click has run. A click that just started an edit
        /// blend therefore gives Move rather than Click.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            this.Click(cursorRay);
            base.mouseOperation = base.Window.IsEditBlend() ? MouseOperation.Move : MouseOperation.Click;
        }

        /// <summary>
        /// Returns false if the bend tool is already active or no edit blend is running. When the
        /// tool stack holds exactly two entries, the top one is popped first. An active
        /// EditBlendTool is stored on the edit blend before BendTool is pushed, with the "Bend" UI
        /// command's text as its title.
        /// </summary>
        public bool SwitchToBendTool()
        {
            if ((base.Window.ActiveTool is BendTool) || !base.Window.IsEditBlend())
            {
                return false;
            }
            this.keepEditBlendTool = true;
            if (base.Window.ToolStack.Count == 2)
            {
                SetToolCommand.Execute(base.Window, null, null, SetToolOperation.Pop);
            }
            if (base.Window.ActiveTool is EditBlendTool)
            {
                base.Window.EditBlend.EditBlendToolObj = base.Window.ActiveTool;
            }
            SetToolCommand.Execute(base.Window, new BendTool(base.Window), UICommandManager.Instance.GetUICommand("Bend").Text, SetToolOperation.Push);
            this.Mode = EditBlendMode.Bend;
            this.keepEditBlendTool = false;
            return true;
        }

        /// <summary>
        /// Unlike the other SwitchTo methods, it has no active-tool check. It turns off the section
        /// display if shown and returns the helper's result. Mode becomes Move even when the helper
        /// returns false.
        /// </summary>
        public bool SwitchToMoveTool()
        {
            bool switched = false;
            if (base.Window.IsEditBlend())
            {
                this.keepEditBlendTool = true;
                if (base.Window.ToolStack.Count == 2)
                {
                    SetToolCommand.Execute(base.Window, null, null, SetToolOperation.Pop);
                }
                if (base.Window.ShowSection)
                {
                    ShowSectionCommand.Execute(base.Window, false);
                }
                switched = PullToolHelper.SwitchToMoveTool(base.Window);
                this.Mode = EditBlendMode.Move;
                this.keepEditBlendTool = false;
            }
            return switched;
        }

        /// <summary>
        /// Follows the same steps as SwitchToBendTool but pushes SimplifyTool, titled from the
        /// "ReplaceAndSimplify" UI command, and sets Replace mode.
        /// </summary>
        public bool SwitchToReplace()
        {
            if ((base.Window.ActiveTool is SimplifyTool) || !base.Window.IsEditBlend())
            {
                return false;
            }
            this.keepEditBlendTool = true;
            if (base.Window.ToolStack.Count == 2)
            {
                SetToolCommand.Execute(base.Window, null, null, SetToolOperation.Pop);
            }
            if (base.Window.ActiveTool is EditBlendTool)
            {
                base.Window.EditBlend.EditBlendToolObj = base.Window.ActiveTool;
            }
            SetToolCommand.Execute(base.Window, new SimplifyTool(base.Window), UICommandManager.Instance.GetUICommand("ReplaceAndSimplify").Text, SetToolOperation.Push);
            this.Mode = EditBlendMode.Replace;
            this.keepEditBlendTool = false;
            return true;
        }

        /// <summary>
        /// Follows the same steps but pushes a SelectionTool in LegacyPull2D mode and sets Section
        /// mode. It returns false if any SelectionTool is already active.
        /// </summary>
        public bool SwitchToSectionTool()
        {
            if ((base.Window.ActiveTool is SelectionTool) || !base.Window.IsEditBlend())
            {
                return false;
            }
            this.keepEditBlendTool = true;
            if (base.Window.ToolStack.Count == 2)
            {
                SetToolCommand.Execute(base.Window, null, null, SetToolOperation.Pop);
            }
            if (base.Window.ActiveTool is EditBlendTool)
            {
                base.Window.EditBlend.EditBlendToolObj = base.Window.ActiveTool;
            }
            SetToolCommand.Execute(base.Window, new SelectionTool(base.Window, SelectionToolMode.LegacyPull2D), UICommandManager.Instance.GetUICommand("Select").Text, SetToolOperation.Push);
            this.Mode = EditBlendMode.Section;
            this.keepEditBlendTool = false;
            return true;
        }
    }
}
