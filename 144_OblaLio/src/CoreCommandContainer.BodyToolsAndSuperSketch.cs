/*
 * Binds pairs of UI command handlers: each Execute method acts on the active window and its
 * selection, and its matching Update method sets the command's Enabled and Checked state.
 * Interactive tools are installed through SetToolCommand.Execute, while model edits are built as
 * command objects and run through the session's ExecuteCommand. Many Execute handlers call the
 * same TryGetArguments test that their Update handler uses, so a command is enabled whenever its
 * Execute would act on the current selection. The super sketch and annotation plane handlers pick
 * their target from the root context's PreselectionOrSingleSelection. Some of them also fall back
 * to the layout datum on the section plane. No state is kept between calls; every handler rereads
 * ActiveWindow, ActiveTool, UpdateInfo and the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Views;

namespace OblaLio
{
    /// <summary>
    /// Summary description for CoreCommandContainer.
    /// </summary>
    public partial class CoreCommandContainer : System.ComponentModel.Component
    {
        #region Methods (Commands)

        /// <summary>
        /// Works as a toggle. If an IntersectTool is already active, SetToolCommand runs again on
        /// that same instance with no caption and SetToolOperation.DeferEndSelection. Otherwise a
        /// new IntersectTool is installed with the command text as its caption.
        /// </summary>
        private void ExecuteIntersectTool(object sender, UICommandEventArgs e)
        {
            UICommand cmd = (UICommand)sender;

            IInteractionTool curTool = ActiveTool;
            if (curTool is IntersectTool)
                SetToolCommand.Execute(ActiveWindow, curTool, null, SetToolOperation.DeferEndSelection);
            else
                SetToolCommand.Execute(ActiveWindow, new IntersectTool(ActiveWindow), cmd.Text);
        }

        /// <summary>
        /// Enabled needs non-empty geometry and an active part of type Normal or SheetMetalFolded.
        /// Checked follows the active tool type, so the button shows the toggle state used by
        /// ExecuteIntersectTool.
        /// </summary>
        private void UpdateIntersectTool(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            cmd.Enabled = !UpdateInfo.IsGeometryEmpty && UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal | UpdatePartType.SheetMetalFolded);
            cmd.Checked = ActiveTool is IntersectTool;
        }

        private void ExecuteSplitBodyTool(object sender, UICommandEventArgs e)
        {
            UICommand cmd = (UICommand)sender;

            // The tool class depends on LegacyBehavior.IsCurrent(1.187): true installs
            // SplitBodyTool and false installs OldSplitBodyTool. UpdateSplitBodyTool makes the
            // same test to pick its Checked rule, so the two tests must change together or the
            // button will not match the tool that was created.
            if (LegacyBehavior.IsCurrent(1.187))
            {
                SetToolCommand.Execute(ActiveWindow, new SplitBodyTool(ActiveWindow), cmd.Text);
            }
            else
            {
                // use a separate class for split body without bisection and undo history and dispatch command as usual
                SetToolCommand.Execute(ActiveWindow, new OldSplitBodyTool(ActiveWindow), cmd.Text);
            }
        }

        private void UpdateSplitBodyTool(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            // Uses the same enabling rule as the intersect tool: geometry present and a Normal or
            // SheetMetalFolded active part.
            cmd.Enabled = !UpdateInfo.IsGeometryEmpty && UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal | UpdatePartType.SheetMetalFolded);
            if (LegacyBehavior.IsCurrent(1.187))
            {
                // for "SplitBody 2.3 and later", it is *not* the CAE SplitBody (dispatch to OldSplitBodyTool for CAE SplitBody)
                cmd.Checked = ActiveTool is SplitBodyTool && !(ActiveTool is CaeSplitBodyTool);
            }
            else
            {
                cmd.Checked = ActiveTool is OldSplitBodyTool;
            }
        }

        /// <summary>
        /// Does nothing without a design context, or when TryGetArguments cannot take coaxial faces
        /// from the selection. The Update handler below calls the same test, so an enabled button
        /// always has valid faces to pass to CreateCoaxialFaceGroupCommand.
        /// </summary>
        private void createCoaxialGroupCommand_Execute(object sender, UICommandEventArgs e)
        {
            IDesignContext designContext = GetActiveContext<IDesignContext>();
            ICollection<INominalFace> faces;
            if (designContext != null
                && CreateCoaxialFaceGroupCommand.TryGetArguments(designContext.Selection, out faces))
                Session.Current.ExecuteCommand(new CreateCoaxialFaceGroupCommand(ActiveWindow, faces));
        }

        private void createCoaxialGroupCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            // Starts false so the command stays disabled when there is no active design context.
            bool enabled = false;
            IDesignContext designContext = GetActiveContext<IDesignContext>();
            if (designContext != null)
            {
                ICollection<INominalFace> faces;
                enabled = CreateCoaxialFaceGroupCommand.TryGetArguments(designContext.Selection, out faces);
            }

            command.Enabled = enabled;
        }

        /// <summary>
        /// Mirrors the create handler, but TryGetArguments here pulls existing coaxial face groups
        /// out of the selection for DeleteCoaxialFaceGroupCommand.
        /// </summary>
        private void removeCoaxialGroupCommand_Execute(object sender, UICommandEventArgs e)
        {
            IDesignContext designContext = GetActiveContext<IDesignContext>();
            ICollection<ICoaxialFaceGroup> groups;
            if (designContext != null
                && DeleteCoaxialFaceGroupCommand.TryGetArguments(designContext.Selection, out groups))
                Session.Current.ExecuteCommand(new DeleteCoaxialFaceGroupCommand(ActiveWindow, groups));
        }

        private void removeCoaxialGroupCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            bool enabled = false;
            IDesignContext designContext = GetActiveContext<IDesignContext>();
            if (designContext != null)
            {
                ICollection<ICoaxialFaceGroup> groups;
                enabled = DeleteCoaxialFaceGroupCommand.TryGetArguments(designContext.Selection, out groups);
            }

            command.Enabled = enabled;
        }

        /// <summary>
        /// Event handler for the Edit Diameter Command.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void editDiameterCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand rCmd = sender as UICommand;
            IDesignContext context = GetActiveContext<IDesignContext>();
            if ((context == null) || (context.Selection.Count == 0)) //Must not have a new/default session.
            {
                return;
            }

            // The face comes from the command's Tag when that holds a face that has not been
            // deleted. Otherwise the first selected member is used, and a selected item that is
            // not a face gives null here.
            INominalFace face = rCmd.Tag as INominalFace;
            if ((face == null) || face.IsDeleted)
            {
                IEvaluation eval = context.Selection.GetFirstMember();
                face = eval as INominalFace;
            }

            // Maps the face to its native evaluation in ActiveWindow.RootContext. The cylinder
            // check and the surface read below both work on this mapped face, not on the one that
            // was selected.
            face = NativeContextHelper.GetNativeEval<INominalFace>(ActiveWindow.RootContext, face);
            if (!ToolHelper.IsCylinder(face))
                return;

            //Edit cylinder diameter.
            ICylinder cylinder = face.ModelerFace.GetSurface<ICylinder>();
            // The initial text is the diameter, twice the cylinder radius: a radius of 5 is
            // formatted as a length of 10 in the context's units, with the force-space fraction
            // option.
            string initialText = Length.Format(cylinder.Radius * 2, context, Length.FormatOptions.DefaultForceSpaceFractionSeparator);
            GraphicsScene activeView = ActiveWindow.ActiveView;
            // Cursor.Position is in screen coordinates, so it is converted to view-client
            // coordinates and then to a model point. The edit box is then placed near the cursor.
            System.Drawing.Point screenPoint = activeView.PointToClient(Cursor.Position);
            var modelPoint = activeView.GetModelPoint(screenPoint);
            System.Drawing.Rectangle bounds = LengthDimensionHelper.GetTextBoxRectangle(activeView, initialText, modelPoint);

            // The form is shown modally with the view's host control as owner, and the using block
            // disposes it. Only an OK result leads to parsing and journaling the new value.
            using (SnapEditForm snapEditForm = new SnapEditForm(activeView, initialText, bounds, true))
            {
                if (snapEditForm.ShowDialog(activeView.Host.Control) == SnapEditFormResult.OK)
                {
                    double result;
                    // The text is parsed back in the same context it was formatted in, and the
                    // resulting value is passed to the journal step that modifies the diameter.
                    Length.Parse(snapEditForm.SnapText, context, out result);
                    JournalRunner.OnJournalStepModifyDiameterCommand(result);
                }
            }
        }

        /// <summary>
        /// Event handler for the Edit Diameter Command.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void editDiameterCommand_Update(object sender, EventArgs e)
        {
            // Enabled only when the first selected member is a cylindrical face. Unlike Execute,
            // this does not look at the command's Tag and does not map to the native evaluation.
            UICommand rCmd = sender as UICommand;
            IDesignContext context = GetActiveContext<IDesignContext>();
            if ((context != null) && (context.Selection.Count > 0))
            {
                INominalFace face = context.Selection.GetFirstMember() as INominalFace;
                rCmd.Enabled = ToolHelper.IsCylinder(face);
            }
            else
            {
                rCmd.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern as the coaxial group handlers: TryGetArguments pulls faces from the
        /// selection, and CreateCompositeFaceRelationshipCommand runs only when that succeeds.
        /// </summary>
        private void createCompositeFaceRelationshipCommand_Execute(object sender, UICommandEventArgs e)
        {
            IDesignContext designContext = GetActiveContext<IDesignContext>();
            ICollection<INominalFace> faces;
            if (designContext != null
                && CreateCompositeFaceRelationshipCommand.TryGetArguments(designContext.Selection, out faces))
                Session.Current.ExecuteCommand(new CreateCompositeFaceRelationshipCommand(ActiveWindow, faces));
        }

        private void createCompositeFaceRelationshipCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            bool enabled = false;
            IDesignContext designContext = GetActiveContext<IDesignContext>();
            if (designContext != null)
            {
                ICollection<INominalFace> faces;
                enabled = CreateCompositeFaceRelationshipCommand.TryGetArguments(designContext.Selection, out faces);
            }

            command.Enabled = enabled;
        }

        /// <summary>
        /// TryGetArguments extracts existing composite face relationships from the selection, and
        /// they are passed to DeleteCompositeFaceRelationshipCommand.
        /// </summary>
        private void removeCompositeFaceRelationshipCommand_Execute(object sender, UICommandEventArgs e)
        {
            IDesignContext designContext = GetActiveContext<IDesignContext>();
            ICollection<ICompositeFaceRelationship> relationships;
            if (designContext != null
                && DeleteCompositeFaceRelationshipCommand.TryGetArguments(designContext.Selection, out relationships))
                Session.Current.ExecuteCommand(new DeleteCompositeFaceRelationshipCommand(ActiveWindow, relationships));
        }

        private void removeCompositeFaceRelationshipCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            bool enabled = false;
            IDesignContext designContext = GetActiveContext<IDesignContext>();
            if (designContext != null)
            {
                ICollection<ICompositeFaceRelationship> relationships;
                enabled = DeleteCompositeFaceRelationshipCommand.TryGetArguments(designContext.Selection, out relationships);
            }

            command.Enabled = enabled;
        }

        /// <summary>
        /// Runs DetachFacesCommand on the active window's session rather than Session.Current,
        /// using the face form of TryGetArguments and the constructor, with true as the last
        /// argument.
        /// </summary>
        private void ExecuteDetachFaces(object sender, UICommandEventArgs e)
        {
            IDesignContext designContext = GetActiveContext<IDesignContext>();
            ICollection<INominalFace> faces;
            if (designContext != null && DetachFacesCommand.TryGetArguments(designContext.Selection, out faces))
                ActiveWindow.Session.ExecuteCommand(new DetachFacesCommand(ActiveWindow, faces, true));

        }

        private void UpdateDetachFaces(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            bool enabled = false;
            IDesignContext designContext = GetActiveContext<IDesignContext>();
            if (designContext != null)
            {
                ICollection<INominalFace> faces;
                enabled = DetachFacesCommand.TryGetArguments(designContext.Selection, out faces);
            }
            cmd.Enabled = enabled;
        }

        /// <summary>
        /// Uses the body overload of TryGetArguments and the body constructor of
        /// DetachFacesCommand. The selection must resolve to bodies, not faces.
        /// </summary>
        private void ExecuteDetachAllFaces(object sender, UICommandEventArgs e)
        {
            IDesignContext designContext = GetActiveContext<IDesignContext>();
            ICollection<INominalBody> bodies;
            if (designContext != null && DetachFacesCommand.TryGetArguments(designContext.Selection, out bodies))
                ActiveWindow.Session.ExecuteCommand(new DetachFacesCommand(ActiveWindow, bodies, true));
        }

        /// <summary>
        /// Gives the same answer as ExecuteDetachAllFaces through the body overload, so the menu
        /// item is enabled only when bodies can be taken from the selection.
        /// </summary>
        private void UpdateDetachAllFaces(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            bool enabled = false;
            IDesignContext designContext = GetActiveContext<IDesignContext>();
            if (designContext != null)
            {
                ICollection<INominalBody> bodies;
                enabled = DetachFacesCommand.TryGetArguments(designContext.Selection, out bodies);
            }
            cmd.Enabled = enabled;
        }

        private void massPropertiesCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand cmd = (UICommand)sender;

            IInteractionWindow activeWindow = ActiveWindow;
            // Reads the root selection before the tool is set, because the non-legacy path below
            // may assign it back after the tool change.
            ICollection<IEvaluation> initialSelection = null;

            if (activeWindow != null)
                initialSelection = activeWindow.RootContext.Selection;

            // Under LegacyBehavior.IsLegacy(1.26) the tool is set with AllowEndSelection;
            // otherwise it uses DeferEndSelection.
            SetToolCommand.Execute(ActiveWindow, new MassPropertiesTool(ActiveWindow), cmd.Text, (LegacyBehavior.IsLegacy(1.26)) ? SetToolOperation.AllowEndSelection : SetToolOperation.DeferEndSelection);

            // Only in non-legacy mode: if the earlier selection was non-empty and the root context
            // has no selection points after the tool change, the earlier collection is passed
            // through MassPropertiesTool.RefilterSelectionSet and assigned as the selection. The
            // activeWindow check comes before Count, so a null initialSelection is never read.
            if (!LegacyBehavior.IsLegacy(1.26)
                && activeWindow != null
                && initialSelection.Count != 0
                && activeWindow.RootContext.SelectionPoints.Count == 0)
                activeWindow.RootContext.Selection = MassPropertiesTool.RefilterSelectionSet(initialSelection);
        }

        /// <summary>
        /// Needs only non-empty geometry, with no active-part type check, unlike the intersect and
        /// split tools.
        /// </summary>
        private void massPropertiesCommand_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            cmd.Checked = ActiveTool is MassPropertiesTool;
            cmd.Enabled = !UpdateInfo.IsGeometryEmpty;
        }

        /// <summary>
        /// Always installs a new QuickInterferenceTool. There is no branch that reuses an active
        /// one, unlike the intersect tool.
        /// </summary>
        private void quickInterferenceToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand cmd = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow, new QuickInterferenceTool(ActiveWindow), cmd.Text);
        }

        private void quickInterferenceToolCommand_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            cmd.Enabled = !UpdateInfo.IsGeometryEmpty;
            cmd.Checked = ActiveTool is QuickInterferenceTool;
        }

        /// <summary>
        /// Always installs a new VolumeInterferenceTool with the command text as its caption.
        /// </summary>
        private void volumeInterferenceToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand cmd = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow, new VolumeInterferenceTool(ActiveWindow), cmd.Text);
        }

        private void volumeInterferenceToolCommand_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand)sender;
            cmd.Enabled = !UpdateInfo.IsGeometryEmpty;
            cmd.Checked = ActiveTool is VolumeInterferenceTool;
        }

        private void showByLayerCommand_Execute(object sender, UICommandEventArgs e)
        {
        }

        private void showByLayerCommand_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Acts only when the window has an active tool and the single selection is a leader. The
        /// flag is flipped inside the delegate given to ModifyAnnotationCommand.Execute, together
        /// with the AllAround resource string, so the change goes through that command rather than
        /// being set directly.
        /// </summary>
        private void allAroundCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow oIntWnd = InteractionWindow.ActiveWindow;

            if ((oIntWnd == null) || (oIntWnd.ActiveTool == null))
                return;

            ILeader leader = oIntWnd.RootContext.SingleSelection as ILeader;

            if (leader == null)
                return;

            ModifyAnnotationCommand.Execute(oIntWnd,
                delegate(ModifyAnnotationCommand cmd)
                {
                    leader.AllAround = !leader.AllAround;
                },
                OblaLio.Properties.Resources.AllAround);
        }

        private void allAroundCommand_Update(object sender, EventArgs e)
        {
            UICommand rCmd = sender as UICommand;
            IInteractionWindow oIntWnd = InteractionWindow.ActiveWindow;

            // Uses the same guards as Execute; in either failure case the command is both
            // unchecked and disabled.
            if ((oIntWnd == null) || (oIntWnd.ActiveTool == null))
            {
                rCmd.Checked = false;
                rCmd.Enabled = false;
                return;
            }

            ILeader leader = oIntWnd.RootContext.SingleSelection as ILeader;

            if (leader == null)
            {
                rCmd.Checked = false;
                rCmd.Enabled = false;
                return;
            }

            // Checked shows the leader's current AllAround flag, which Execute flips.
            rCmd.Checked = leader.AllAround;
            rCmd.Enabled = true;
        }
        private void activateAnnotationPlaneCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = ActiveRootContext;
            if (context == null)
                return;

            IDatum activeDatum = ActiveWindow.ActiveDatum;

            // The candidate is the preselected or single selected datum; if there is none, it is
            // the layout datum on the section plane, which may also be null.
            IDatum candidate = context.PreselectionOrSingleSelection as IDatum ?? ActiveWindow.GetLayoutDatumOnSectionPlane();

            // This is a reference comparison, so choosing the already active datum leaves
            // everything unchanged.
            if (candidate == activeDatum)
                return;

            // Any active datum is cleared and the scenes are refreshed before the new one is
            // considered. A null or non-planar candidate therefore ends with no active datum.
            if (ActiveWindow.ActiveDatum != null)
            {
                ActiveWindow.ActiveDatum = null;
                ActiveWindow.UpdateScenes();
            }

            if (candidate != null && candidate.Type == DatumType.Planar)
            {
                IPart currentPart = CurrentPartHelper.GetCurrentPart(ActiveWindow);
                IPart candidatePart = candidate.Parent as IPart;
                // If the datum belongs to another part, that part becomes current first. A
                // candidate whose parent is not a part leaves the current part as it is.
                if (currentPart != candidatePart && candidatePart != null)
                {
                    CurrentPartHelper.SetCurrentPart(ActiveWindow, candidatePart);
                }

                ActiveWindow.ActiveDatum = candidate;
                // After activation, the datum is removed from the selection.
                context.Deselect(candidate);
            }
        }

        private void activateAnnotationPlaneCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            if (command == null)
                return;

            bool enabled = false;

            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                IDatum candidate = context.PreselectionOrSingleSelection as IDatum ?? ActiveWindow.GetLayoutDatumOnSectionPlane();

                // True when the candidate has at least one child sketch that is a drafting sketch.
                bool isInDraftingSketch = candidate != null
                    && candidate.GetChildren<ISketch>().Any(container => container.IsDraftingSketch);

                // Because && binds tighter than ||, the first group is "planar candidate, or some
                // datum already active". Worked example with super sketching licensed:
                // ActiveDatumForSketching is D, the candidate is D and it holds a drafting sketch,
                // so the command is enabled; if the candidate is another datum E, it is disabled.
                enabled = (candidate != null && candidate.Type == DatumType.Planar
                    || ActiveWindow.ActiveDatum != null)                              // So the user can deactivate, here vs InteractionWindow mode loss
                    && (!License.Instance.IsSuperSketcherEnabled                      // Not licenced for Super Sketching
                        || ActiveWindow.ActiveDatumForSketching == null               // We get here via clicking on datum - we may need to deactivate a layout sketch
                        || isInDraftingSketch && ActiveWindow.ActiveDatumForSketching.Equals(candidate));  // to prevent retaining activation if user selects another datum.
            }

            // This command never shows as checked; only Enabled changes.
            command.Checked = false;
            command.Enabled = enabled;
        }

        private void advSkNewSuperSketchCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                // Unlike the Update handler, this does not fall back to the section-plane layout
                // datum, so the candidate passed to DCMNewSuperSketchCommand can be null.
                IDatum candidate = context.PreselectionOrSingleSelection as IDatum;
                if (Session.Current.ExecuteCommand(new DCMNewSuperSketchCommand(ActiveWindow, candidate)))
                    SelectionToolHelper.SetSelectTool(InteractionWindow.ActiveWindow); // Set select tool to ensure layout sketch won't go to child context of parent sketching.
            }
        }

        private void advSkNewSuperSketchCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;

            bool enabled = false;

            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                IDatum candidate = context.PreselectionOrSingleSelection as IDatum ?? ActiveWindow.GetLayoutDatumOnSectionPlane();

                // Read as (candidate != null && planar) || ActiveDatum != null; a live active
                // datum alone is enough to enable the command.
                enabled = candidate != null && candidate.Type == DatumType.Planar || ActiveWindow.ActiveDatum != null;  // So the user can deactivate, here vs InteractionWindow mode loss
            }

            command.Checked = false;
            command.Enabled = enabled;
        }

        /// <summary>
        /// Does nothing unless the preselection or single selection is a sketch curve container.
        /// </summary>
        private void advSkActivateSuperSketchCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                IDCMSketchCurveContainer candidate = context.PreselectionOrSingleSelection as IDCMSketchCurveContainer;
                if (candidate == null)
                    return;

                ActiveWindow.Session.ExecuteCommand(new DCMActivateSuperSketchCommand(ActiveWindow, candidate));
            }
        }

        private void advSkActivateSuperSketchCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;

            bool enabled = false;

            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                IDCMSketchCurveContainer candidate = context.PreselectionOrSingleSelection as IDCMSketchCurveContainer;
                // The container must be present and not already the active sketch.
                enabled = candidate != null && !candidate.ActiveSketch; // can't activate the same one.
            }

            command.Checked = false;
            command.Enabled = enabled;
        }

        private void advSkLayoutSuperSketchCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                IDCMSketchCurveContainer candidate = context.PreselectionOrSingleSelection as IDCMSketchCurveContainer;
                if (candidate == null)
                    return;

                // Passes the negation of the container's current IsDraftingSketch flag, so each
                // execution requests the opposite layout state.
                ActiveWindow.Session.ExecuteCommand(new LayoutSuperSketchCommand(ActiveWindow, candidate, !(candidate.IsDraftingSketch)));
            }
        }

        private void advSkLayoutSuperSketchCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;

            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                IDCMSketchCurveContainer candidate = context.PreselectionOrSingleSelection as IDCMSketchCurveContainer;
                // Enabled and Checked both depend on NominalHelper.IsAlive; Checked also needs the
                // container to be a drafting sketch. Without a root context both are cleared.
                command.Enabled = NominalHelper.IsAlive(candidate);
                command.Checked = NominalHelper.IsAlive(candidate) && candidate.IsDraftingSketch;
            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }

        private void advSkRetainSuperSketchCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                IDCMSketchCurveContainer candidate = context.PreselectionOrSingleSelection as IDCMSketchCurveContainer;
                if(candidate != null)
                {
                    // Requests the same layout toggle as advSkLayoutSuperSketchCommand_Execute.
                    ActiveWindow.Session.ExecuteCommand(new LayoutSuperSketchCommand(ActiveWindow, candidate, !(candidate.IsDraftingSketch)));
                    // IsDraftingSketch is read again after the command has run, and the
                    // session-wide ShouldSuperSketchCreateLayout flag is copied from it only when
                    // the two differ. For example, a flag of false and a container that now
                    // reports true make the flag true.
                    if (Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchCreateLayout != candidate.IsDraftingSketch)
                        Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchCreateLayout = candidate.IsDraftingSketch;
                }
            }
        }

        #endregion
    }
}
