/*
 * Holds paired Execute and Update handlers for user-interface commands covering super-sketch
 * options, layout curves, placing model dimensions into drawing views, locating the selection in
 * the structure tree, and hiding or showing objects and faces. Update handlers read the active
 * window and selection and set the command's Enabled, Checked or Visible state. Execute handlers
 * read the same selection, build a domain command or a Task, and run it through the session so the
 * change happens as one command. Several visibility handlers share hideUpdate for their enabled
 * state and visibilityExecute for their action, and both wrap ChangeObjectVisibilityCommand. After
 * some successful visibility changes, the main form is asked to show its suppress popup with
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// This is a container of all the commands that are used in the user interface.
    /// </summary>
    public partial class CoreCommandContainer : System.ComponentModel.Component
    {
        //
        // Summary:
        //     Enables and checks the command according to whether the selected sketch is a drafting sketch.
        //
        private void advSkRetainSuperSketchCommand_Update( object sender, EventArgs e )
        {
            // The handler does nothing when the sender is not a UICommand, so the command keeps
            // its previous state.
            var command = sender as UICommand;
            if ( command != null )
            {
                var context = ActiveRootContext;
                if ( context != null
                    && context.PreselectionOrSingleSelection is IDCMSketchCurveContainer sketch )
                {
                    // Enabled and Checked exclude each other for a live sketch: a live drafting
                    // sketch gives Enabled false and Checked true, and a live ordinary sketch
                    // gives Enabled true and Checked false. A sketch that is no longer alive gives
                    // false for both.
                    command.Enabled = NominalHelper.IsAlive( sketch ) && !sketch.IsDraftingSketch;
                    command.Checked = NominalHelper.IsAlive( sketch ) && sketch.IsDraftingSketch;
                }
                else
                {
                    // With no root context, or a selection that is not a sketch curve container,
                    // the command is both unchecked and disabled.
                    command.Checked = false;
                    command.Enabled = false;
                }
            }
        }
        //
        // Summary:
        //
        // Uses the selected sketch for 3D
        // 
        private void advSkUseSketchFor3DCommand_Execute( object sender, UICommandEventArgs e )
        {
            var context = ActiveRootContext;
            if ( context != null && sender is UICommand)
            {
                // Runs only when the preselection or single selection is a sketch curve container.
                // For any other selection the handler does nothing and shows no message.
                if ( context.PreselectionOrSingleSelection is IDCMSketchCurveContainer sketch )
                    ActiveWindow.Session.ExecuteCommand( new UseSuperSketchFor3DCommand( ActiveWindow , sketch ) );
            }
        }

        private void advSkUseSketchFor3DCommand_Update
             ( object sender , EventArgs e )
        {
            // This command has no selection condition: it is always enabled and never shown as
            // checked.
            UICommand command = sender as UICommand;
            if ( command != null )
            {
                command.Checked = false;
                command.Enabled = true;
            }
        }
        //
        // Summary: 
        //
        // Toggles the removal of interior faces on sketch exit and records it when script recording is enabled
        //
        private void advSkRemoveFacesOnSketchExitCommand_Execute
            ( object sender , UICommandEventArgs e )
        {
            var command = sender as UICommand;
            if ( command != null )
            {
                // Flips the application-wide option, so the new value applies to every later
                // sketch exit and is not tied to the current selection.
                OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.RemoveInteriorFacesOnSketchExit = !OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.RemoveInteriorFacesOnSketchExit;
                // Checked is set from the option after the flip, so the button shows the state
                // just chosen.
                command.Checked = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.RemoveInteriorFacesOnSketchExit;
                command.Enabled = true;

                // Records the toggle only when a recorder exists, recording is switched on, and no
                // script is currently running, so a toggle made by a running script is not added
                // to the recording.
                if (OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager != null
                     && OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled
                     && !OblaLio.UserInterface.ScriptHelper.IsScriptRunning)
                {
                    // The scripter is given the value after the toggle, so the recorded step sets
                    // that exact state rather than toggling again.
                    RemoveInteriorsScripter scripter = new RemoveInteriorsScripter(OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.RemoveInteriorFacesOnSketchExit);
                    OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.AddGeneratedScript(scripter);
                }
            }
        }

        private void advSkRemoveFacesOnSketchExitCommand_Update
            ( object sender , EventArgs e )
        {
            UICommand command = sender as UICommand;
            if ( command != null )
            {
                // Checked is read back from the shared option each time, so it stays correct even
                // when the option changes elsewhere.
                command.Checked = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.RemoveInteriorFacesOnSketchExit;
                command.Enabled = true;
            }
        }

        //
        // Summary
        //
        //  Executed when the user wants to add layout curves to a sketch
        //
        private void addLayoutCurves_Execute
            ( object sender , UICommandEventArgs e )
        {
            // A direct cast, so the handler expects to be raised only by a UICommand.
            var command = (UICommand)sender;
            // Only the first item of the selection is considered, and it must be a datum for
            // anything to happen.
            var datum = UpdateInfo.Selection.FirstOrDefault() as IDatum;
            if (datum != null)
            {
                // The new value is the negation of the first sketch child's current flag. With no
                // sketch child, false is passed.
                var addLayoutCurves = false;
                foreach (var child in datum.GetChildren<ISketchCurveContainer>())
                {
                    if (child is ISketch sketch)
                    {
                        // Example: if the first sketch has AddLayoutCurves true, false is passed
                        // to the command, and the reverse.
                        addLayoutCurves = !sketch.AddLayoutCurves;
                        break;
                    }
                }
                AddLayoutCurvesCommand.Execute(InteractionWindow.ActiveWindow , datum , addLayoutCurves);
            }
        }

        private void addLayoutCurves_Update
            ( object sender , EventArgs e )
        {
            // The command starts disabled and unchecked, so each early return below leaves it in
            // that state.
            var command = (UICommand)sender;
            command.Enabled = false;
            command.Checked = false;
            var datum = UpdateInfo.Selection.FirstOrDefault() as IDatum;
            if (datum == null)
                return;
            var context = InteractionWindow.ActiveWindow;
            if (context == null)
                return;
            // A datum with no native evaluation space in the active root context keeps the command
            // disabled.
            if (NativeContextHelper.GetNativeEvalSpace(context.RootContext, datum) == null)
                return;
            // Computed before the loop because the final enabled rule needs to know whether any
            // sketch under the datum is a drafting sketch.
            bool hasDraftingSketch = datum.GetChildren<ISketch>().Any(container => container.IsDraftingSketch);
            foreach (var child in datum.GetChildren<ISketchCurveContainer>())
            {
                // Children that are not non-DCM layout containers are skipped, so only that kind
                // of container can drive the checked state.
                if (!SketchHelper.IsNonDCMLayoutContainer(child))
                    continue;
                else 
                {
                    if (child is ISketch sketch)
                    {
                        // Update writes the model flag here: it is true only when this datum is
                        // both the active datum for sketching and the active datum. Checked then
                        // mirrors it. Only the first matching sketch is changed.
                        sketch.AddLayoutCurves =
                            Equals(context.ActiveDatumForSketching , datum)
                            && Equals(context.ActiveDatum , datum);
                        command.Checked = sketch.AddLayoutCurves;
                        break;
                    }
                }
            }
            // Enabled needs a sketch datum or some active datum. When the super sketcher licence
            // is on, one of two more things must also hold: nothing is being sketched, or this
            // datum is being sketched and has a drafting sketch. Example: licence on, another
            // datum being sketched, so the command is disabled.
            command.Enabled =
                (datum.Type == DatumType.Sketch || ActiveWindow.ActiveDatum != null)
                && (!License.Instance.IsSuperSketcherEnabled
                    || ActiveWindow.ActiveDatumForSketching == null
                    || (hasDraftingSketch && Equals(ActiveWindow.ActiveDatumForSketching , datum)));
        }
        //
        // Summary:
        //
        // Shows the model dimensions of the selected datum in its drawing view
        //
        private void showDimensionCommand_Execute
            ( object sender , UICommandEventArgs e )
        {
            // Each guard below returns quietly, so a failed condition ends the command with no
            // message and no change.
            var window = ActiveWindow;
            if (window == null)
                return;
            //Only Executes on a Datum element
            var datum = window.RootContext.PreselectionOrSingleSelection as IDatum;
            if (datum == null)
                return;
            //Only can be used when having a drawing
            if (UpdateInfo.DrawingSheetContext == null)
                return;
            // Only the success of finding an annotation plane matters here. The plane and its
            // parent are discarded.
            if ( !DynamicDatumTool.TryGetAnnotationPlaneAndParent( window, out IFramedEvaluation _ , out IPlane _ ) )
                return;
            var selectedDrawingView = DrawingViewHelper.TryGetView(datum);
            if (selectedDrawingView == null)
                return;

            // Works on the master of the selected occurrence, because the dimension presentations
            // and the owning part are read from the master.
            var datumMaster = Occurrence.GetMaster<IDatum>(datum);
            if (datumMaster == null)
                return;

            var datumParent = datumMaster.GetParent<IPart>();
            if (datumParent == null)
                return;
            // The view must show the very part that owns the datum master, compared by reference,
            // or nothing is added.
            if (!ReferenceEquals(selectedDrawingView.RootPartMaster, datumParent))
                return;
            var modelDimPresentations = datumMaster.GetChildren<IDimensionPresentation>();
            if (modelDimPresentations.Count <= 0)
                return;
            // All additions run inside one ModifyAnnotationCommand, named by the ShowDimensions
            // resource, so they reach the session as a single command.
            ModifyAnnotationCommand modifyCommand = new ModifyAnnotationCommand(window,
                delegate(ModifyAnnotationCommand command)
                {
                    foreach(IDimensionPresentation modelDimPresentation in modelDimPresentations)
                    {
                        // Each dimension gets its own transaction, committed only when the view
                        // accepts it. A dimension that cannot be shown is left uncommitted and
                        // does not stop the others.
                        using (Transaction transaction = new Transaction())
                        {
                            if (DrawingViewHelper.TryShowDimensionInView(window,
                                selectedDrawingView, modelDimPresentation, out var _))
                            {
                                transaction.Commit();
                            }
                        }
                    }
                },
                Resources.ShowDimensions);
            Session.Current.ExecuteCommand(modifyCommand);
        }

        private void showDimensionCommand_Update
            ( object sender , EventArgs e )
        {   
            // Shares its enabled logic with ShowAnnotationFromModelUpdate.
            ShowAnnotationFromModelUpdate(sender);
        }

        //
        // Summary:
        //
        // Shows the model dimensions of the selected datum in the visible views of the sheet,
        // preferring views whose plane is parallel to the annotation plane
        //
        private void showAllDimensionsCommand_Execute
            ( object sender , UICommandEventArgs e )
        {
            // Unlike the single-view command, this one does not require the datum to be inside a
            // drawing view. It searches every view of the current sheet instead.
            var window = ActiveWindow;
            if (window == null)
                return;
            //Only Executes on a Datum element
            var datum = window.RootContext.PreselectionOrSingleSelection as IDatum;
            var sheetContext = UpdateInfo.DrawingSheetContext;
            if (sheetContext == null || datum == null)
                return;
            var sheet = sheetContext.Sheet;
            if (sheet == null)
                return;

            // The annotation plane's normal is kept here and later compared with each view's datum
            // plane to order the views.
            if ( !DynamicDatumTool.TryGetAnnotationPlaneAndParent( window , out IFramedEvaluation _ , out IPlane dimPlane ) )
                return;

            // The dimensions and the owning part come from the master of the selected datum.
            var targetDatum = Occurrence.GetMaster<IDatum>(datum);
            if (targetDatum == null)
                return;

            var datumParent = targetDatum.GetParent<IPart>();
            if (datumParent == null)
                return;           
           
            var modelDimPresentations = targetDatum.GetChildren<IDimensionPresentation>();
            if (modelDimPresentations.Count <= 0)
                return;
            ModifyAnnotationCommand modifyCommand = new ModifyAnnotationCommand(window,
                delegate(ModifyAnnotationCommand command)
                {
                    // Only visible views of the same root part are used. Views whose transformed
                    // datum plane is parallel to the annotation plane go first, and perpendicular
                    // ones go last. Views at any other angle are ignored.
                    IList<IDrawingView> drawingViews = new List<IDrawingView>();
                    foreach (IDrawingView drawingView in sheet.Views)
                    {
                        if (ReferenceEquals(drawingView.RootPartMaster, datumParent)
                            && AppearanceHelper.IsVisible(drawingView, sheet))
                        {
                            // The datum plane is moved into the view's coordinates by the view
                            // transform before its normal is compared. This cast expects the
                            // target datum to be planar.
                            var datumPlane = ((IPlanarEvaluation)targetDatum).Plane.CreateTransformedCopy(((ITransformInstance)drawingView).Transform);
                            if (datumPlane.DirZ.IsParallelTo(dimPlane.DirZ))
                            {
                                // Inserting at index 0 puts later parallel views ahead of earlier
                                // ones, while perpendicular views keep sheet order.
                                drawingViews.Insert(0, drawingView);
                            }
                            else if (datumPlane.DirZ.IsPerpendicularTo(dimPlane.DirZ))
                            {
                                drawingViews.Add(drawingView);
                            }
                        }
                    }
                    // Tracks dimensions already placed, so each one appears in at most one view:
                    // the first view in the ordered list that accepts it.
                    var addedDatums = new List<IDimensionPresentation>();
                    foreach (var drawingView in drawingViews)
                    {
                        // Stops once every dimension is placed. Example: with 3 dimensions, a
                        // parallel view accepting 2 and the next view accepting the last 1, no
                        // further views are tried.
                        if (addedDatums.Count == modelDimPresentations.Count)
                            break;
                        foreach (var modelDimPresentation in modelDimPresentations)
                        {
                            if (addedDatums.Contains(modelDimPresentation))
                                continue;
                            using (Transaction transaction = new Transaction())
                            {
                                if (DrawingViewHelper.TryShowDimensionInView(window,
                                    drawingView, modelDimPresentation, out var _))
                                {
                                    addedDatums.Add(modelDimPresentation);
                                    transaction.Commit();
                                }
                            }
                        }
                    }
                },
                Resources.ShowAllDimensions);
            Session.Current.ExecuteCommand(modifyCommand);
        }

        // Enabled when a drawing sheet context is present and a datum is selected
        private void showAllDimensionsCommand_Update
            ( object sender , EventArgs e )
        {
            var command = (UICommand)sender;
            // With no active window the handler returns without changing Enabled, so the command
            // keeps its earlier state.
            if (ActiveWindow == null)
                return;
            if (UpdateInfo.DrawingSheetContext != null
                && ActiveWindow.RootContext.PreselectionOrSingleSelection != null
                && ActiveWindow.RootContext.PreselectionOrSingleSelection is IDatum)
                command.Enabled = true;
            else
                command.Enabled = false;
        }

        //
        // Summary:
        //
        // Locate in the tree what the user has selected
        // 

        private void locateInTreeCommand_Execute
            ( object sender , UICommandEventArgs e )
        {
            // Needs the main form instance because the structure panel and docking manager belong
            // to it.
            MainForm mainForm = MainForm.Instance;
            if (mainForm == null)
                return;
            var context = ActiveRootContext;
            if (context != null)
            {
                // Highlights the selected objects in the structure panel and passes that highlight
                // result to ValidateLocateInTreeCommand.
                ValidateLocateInTreeCommand.Execute(
                    MainForm.StructureDockItem.StructureViewPanel.HighlightObjects(
                     context.Selection));
                // Processes pending Windows Forms messages after the highlight and before the
                // structure dock item is activated.
                System.Windows.Forms.Application.DoEvents();
                MainForm.MainFormManager.DockingManager.ActivateDockItem(MainForm.StructureDockItem);
                // When special results are active, the model tree is also shown explicitly.
                if (ApplicationHelper.Instance.SpecialResultsActive)
                {
                    mainForm.ShowModelTree();
                }
            }
        }

        private void locateInTreeCommand_Update
            ( object sender , EventArgs e )
        {
            var command = (UICommand)sender;
            var selectionContext = ActiveRootContext;
            // Enabled only when a root context exists and holds at least one selected object.
            command.Enabled = selectionContext != null && selectionContext.Selection.Count > 0;
        }

        private void showInAllViewsCommand_Update( object sender , EventArgs e )
        {
            // Uses the same enabled rule as the hide commands, so show and hide are both available
            // for any valid selection.
            hideUpdate( sender , e );
        }

        private void showInAllViewsCommand_Execute( object sender , UICommandEventArgs e )
        {
            // Passes null as the visibility value, the value the show commands use, and works at
            // object level across all views.
            visibilityExecute( null , false );
        }

        private void hideInAllViewsCommand_Execute( object sender , UICommandEventArgs e )
        {
            // Passes false to hide, at object level, in all views.
            visibilityExecute( false , false );
        }

        private void hideInAllViewsCommand_Update( object sender , EventArgs e )
        {
            hideUpdate( sender , e );
        }

        /// <summary>
        /// Shared path for the show and hide commands: the show commands pass null and the hide
        /// commands pass false. faceLevel is true only for the group panel hide. The root flag is
        /// always false here.
        /// </summary>
        private void visibilityExecute( bool? visible , bool faceLevel )
        {
            var context = ActiveRootContext;
            // Nothing runs when no valid arguments can be built from the current context.
            if (ChangeObjectVisibilityCommand.TryGetArguments(context, false, faceLevel, out var evals))
            {
                // The suppress popup is shown only when the visibility command reports success.
                if (ChangeObjectVisibilityCommand.Execute(ActiveWindow, visible, evals, false, faceLevel))
                    ApplicationHelper.Instance.IMainForm.ShowSuppressPopup(false);
            }
        }

        //
        // Summary:
        //
        //  Enabled when the current selection is valid for changing visibility
        //
        private void hideUpdate( object sender , EventArgs e )
        {
            ( (UICommand)sender ).Enabled = ChangeObjectVisibilityCommand.IsValidSelection( ActiveRootContext );
        }

        //
        // Summary:
        //
        // Hide the selected objects in the active window
        //
        private void hideCommand_Execute( object sender , UICommandEventArgs e )
        {
            // Same action as hideInAllViews: hide with object-level arguments.
            visibilityExecute( false , false );
        }

        private void hideCommand_Update( object sender , EventArgs e )
        {
            hideUpdate( sender , e );
        }

        private void groupPanelHideCommand_Execute( object sender , UICommandEventArgs e )
        {
            // The group panel variant hides at face level.
            visibilityExecute( false , true );
        }

        //
        // Summary:
        //
        //  Disabled when the selected objects are already hidden
        //
        private void groupPanelHideCommand_Update( object sender , EventArgs e )
        {
            // Starts from the shared selection rule, then overrides it to disabled when everything
            // selected is already hidden in the active window.
            hideUpdate( sender , e );
            if ( ChangeObjectVisibilityCommand.SelectionsAreHidden( ActiveRootContext , ActiveWindow ) )
            {
                ( (UICommand)sender ).Enabled = false;
            }
        }

        // 
        // Summary:
        //
        //  Only visible in a drawing window
        // 
        private void hideInSelectedViewCommand_Update( object sender , EventArgs e )
        {
            var command = (UICommand)sender;
            // Outside a drawing window the command is hidden as well as disabled. Inside one it is
            // shown, and the extra true argument changes how the selection is validated.
            if (!(ActiveWindow is DrawingWindow))
            {
                command.Visible = false;
                command.Enabled = false;
            }
            else
            {
                command.Visible = true;
                command.Enabled = ChangeObjectVisibilityCommand.IsValidSelection(ActiveRootContext, true);
            }
        }

        private void hideInSelectedViewCommand_Execute( object sender , UICommandEventArgs e )
        {
            // root true scopes both argument collection and execution to the selected view, unlike
            // the all-views commands that pass false.
            var root = true;
            var faceLevel = false;
            if ( ChangeObjectVisibilityCommand.TryGetArguments( ActiveRootContext , root , faceLevel , out var evals ) )
            {
                // Unlike visibilityExecute, this path never shows the suppress popup.
                ChangeObjectVisibilityCommand.Execute( ActiveWindow , false , evals , root );
            }
        }

        //
        // Summary:
        // Isolates the selection in view

        private void isolateInViewCommand_Update( object sender , EventArgs e )
        {
            var command = (UICommand)sender;
            // Enabled as soon as one evaluation is not a drawing view. A null or empty result, or
            // one made only of drawing views, leaves it disabled. Example: selecting just a
            // drawing view disables isolate.
            ChangeObjectVisibilityCommand.TryGetArguments( ActiveRootContext , out var evals );
            if (evals != null)
            {
                foreach (var eval in evals)
                {
                    if (!(eval is DrawingView))
                    {
                        command.Enabled = true;
                        return;
                    }
                }
            }
            command.Enabled = false;
        }

        //
        // Summary:
        //
        // Shows the selection in the selected view and hides everything else there
        //
        private void isolateInViewCommand_Execute( object sender , UICommandEventArgs e )
        {
            // Starts from every evaluation, then removes the selected ones below, so allEvals ends
            // up holding only the objects to hide.
            var allEvals = ChangeObjectVisibilityCommandHelper.GetAllEvals( false );
            bool root = true;

            // The result of TryGetArguments is not checked, so evals is whatever it produces, even
            // when it reports failure.
            ChangeObjectVisibilityCommand.TryGetArguments( ActiveRootContext , root , false , out ICollection<IEvaluation> evals );

            allEvals.RemoveRange( evals );

            // Both visibility changes run inside one Task under a single command name, so they
            // form one command. The selection is shown first and then everything else in the
            // selected view is hidden.
            Session.Current.ExecuteCommand( ChangeObjectVisibilityCommand.ChangeAppearanceInSelectedViewCommandNameString , new Task( () =>
            {
                ChangeObjectVisibilityCommand.Execute( ActiveWindow , null , evals , root );
                ChangeObjectVisibilityCommand.Execute( ActiveWindow , false , allEvals , root );
            } ) );
        }

        private void isolateCommand_Execute( object sender , UICommandEventArgs e )
        {
            ChangeObjectVisibilityCommand.TryGetArguments( ActiveRootContext , out ICollection<IEvaluation> evals );
            // HideOthersCommand receives the selected evaluations, and the popup is shown only
            // when it succeeds.
            if ( Session.Current.ExecuteCommand( new HideOthersCommand( ActiveWindow , evals ) ) )
                ApplicationHelper.Instance.IMainForm.ShowSuppressPopup( false );
        }

        private void isolateCommand_Update( object sender , EventArgs e )
        {
            var command = (UICommand)sender;
            // A missing root context returns without changing Enabled. A present one falls through
            // to the same drawing-view test used by isolate-in-view.
            if ( ActiveRootContext == null )
                return;
            ChangeObjectVisibilityCommand.TryGetArguments( ActiveRootContext , out ICollection<IEvaluation> evals );
            if ( evals != null )
            {
                foreach ( var eval in evals )
                {
                    if ( !( eval is DrawingView ) ) 
                    {
                        command.Enabled = true;
                        return;
                    }
                }
            }
            command.Enabled = false;
        }

        //
        // Summary:
        // Hide others; hides the other faces when only faces are selected
        //

        private void groupPanelHideOthersCommand_Execute( object sender , UICommandEventArgs e )
        {
            // Collects arguments at face level, so selected faces stay as faces and are not
            // widened to their bodies.
            ChangeObjectVisibilityCommand.TryGetArguments( ActiveRootContext , false , true , out ICollection<IEvaluation> evals );

            bool isFaceLevel = false;
            // TestAll gives a nullable result. Only a definite true, with every evaluation a
            // nominal face, picks the face branch. Null or false hides other objects instead.
            var hideOtherFaces = CollectionHelper.TestAll( evals , eval => eval is INominalFace );

            if ( hideOtherFaces != null && hideOtherFaces.Value )
            {
                // The popup flag is set only from the face command's success. The object branch
                // below ignores its result and never shows the popup.
                isFaceLevel = Session.Current.ExecuteCommand( new HideOtherFacesCommand( ActiveWindow , null ) );
            }
            else
                Session.Current.ExecuteCommand( new HideOthersCommand( ActiveWindow , evals ) );

            if ( isFaceLevel )
                ApplicationHelper.Instance.IMainForm.ShowSuppressPopup( false );
        }

        private void  groupPanelHideOthersCommand_Update ( object sender , EventArgs e )
        {
            ICollection<IEvaluation> evals;
            UICommand command = (UICommand)sender;
            // A missing root context returns without changing Enabled.
            if ( ActiveRootContext == null) 
                return;
            // If the selection is already hidden the command is disabled at once. Otherwise it is
            // enabled when any selected evaluation is not a drawing view.
            if ( ChangeObjectVisibilityCommand.SelectionsAreHidden( ActiveRootContext , ActiveWindow ) )
                command.Enabled = false;
            else
            {
                ChangeObjectVisibilityCommand.TryGetArguments( ActiveRootContext , out evals );
                if ( evals != null )
                {
                    foreach ( var eval in evals )
                    {
                        if ( !( eval is DrawingView ) )
                        {
                            command.Enabled = true;
                            return;
                        }
                    }
                }
            }
            command.Enabled = false;
        }

        //
        // Summary:
        //
        // Inverts the visibility in the active window
        //
        private void invertVisibilityCommand_Execute( object sender , UICommandEventArgs e )
        {
            // Works on the whole active window, so no selection is needed. The popup is shown only
            // on success.
            if ( Session.Current.ExecuteCommand( new InvertVisibilityCommand( ActiveWindow ) ) )
                ApplicationHelper.Instance.IMainForm.ShowSuppressPopup( false );
        }

        /// <summary>
        /// Always enabled, since inverting visibility does not depend on the selection.
        /// </summary>
        private static void invertVisibilityCommand_Update( object sender , EventArgs e )
        {
            ( (UICommand)sender ).Enabled = true;
        }

        //
        // Summary:
        //
        // Shows everything in the active window
        //
        private void showAllCommand_Execute( object sender , UICommandEventArgs e )
        {
            // Like invert, this acts on the whole window, and the popup is shown only on success.
            if ( Session.Current.ExecuteCommand( new ShowAllCommand( ActiveWindow ) ) )
                ApplicationHelper.Instance.IMainForm.ShowSuppressPopup( false );
        }

        private static void showAllCommand_Update( object sender , EventArgs e )
        {
            ( (UICommand)sender ).Enabled = true;
        }

        //
        // Summary:
        //
        // Hide the faces at the current selection points
        //
        private void hideFaceCommand_Execute( object sender , UICommandEventArgs e )
        {
            // Faces are picked from the root context's selection points, not from the selected
            // objects list.
            Session.Current.ExecuteCommand( new HideFaceCommand( ActiveWindow , ActiveWindow.RootContext.SelectionPoints ) );
        }

        // Enabled when faces are selected
        private static void hideFaceCommand_Update( object sender , EventArgs e )
        {
            var command = (UICommand)sender;
            var enabled = false;
            var window = InteractionWindow.ActiveWindow;
            // Enabled when the host window's per-type selection table has an entry keyed by
            // NominalFace, meaning at least one nominal face is selected.
            if ( window != null && ( (IHostWindow)window ).Selected.TryGetValue( typeof( NominalFace ) , out SelectedByEvalType _ ) )
            {
                enabled = true;
            }
            command.Enabled = enabled;
        }

        private void showAllFacesCommand_Execute( object sender , UICommandEventArgs e )
        {
            // Also passes the current selection points, like the hide-face command.
            Session.Current.ExecuteCommand( new ShowAllFacesCommand( ActiveWindow , ActiveWindow.RootContext.SelectionPoints ) );
        }

        private static void showAllFacesCommand_Update( object sender , EventArgs e ) 
        {
        }

        private void hideOtherFacesCommand_Execute( object sender , UICommandEventArgs e )
        {
            // Passes null instead of selection points, unlike the other face commands.
            Session.Current.ExecuteCommand( new HideOtherFacesCommand( ActiveWindow , null ) );
        }

        private static void hideOtherFacesCommand_Update( object sender , EventArgs e )
        {
            var command = (UICommand)sender;
            var enabled = false;
            var window = InteractionWindow.ActiveWindow;
            // Same face-selection test as hideFaceCommand_Update.
            if ( window != null && ( (IHostWindow)window ).Selected.TryGetValue( typeof( NominalFace ) , out SelectedByEvalType _ ) )
            {
                enabled = true;
            }
            command.Enabled = enabled;
        }

        private void inverseFaceVisibilityCommand_Execute( object sender , UICommandEventArgs e )
        {
            // Inverts face visibility at the current selection points.
            Session.Current.ExecuteCommand( new InvertFaceVisibilityCommand( ActiveWindow , ActiveWindow.RootContext.SelectionPoints ) );
        }

        private static void inverseFaceVisibilityCommand_Update( object sender , EventArgs e )
        {
        }

        //
        // Summary:
        //
        //  Copies the visual overrides of the original onto the selected occurrence
        // 
        private void copyVisualOverrides_Execute( object sender , UICommandEventArgs e )
        {
            var command = (UICommand)sender;
            var context = ActiveRootContext;
            if ( context == null )
                return;
            IEvaluation eval;
            // A selected component is replaced by its source occurrence. Any other single
            // selection is used as it is.
            if ( context.SingleSelection is IComponent component )
            {
                eval = component.SourceOccurrence;
            }
            else
            {
                eval = context.SingleSelection;
            }
            // Only an occurrence can be used, because the overrides are copied from its Original.
            if ( eval == null || !( eval is IOccurrence ) )
                return;
            // The copy runs as a Task under the command's own display text, so it is one named
            // command in the session.
            Session.Current.ExecuteCommand( command.Text , new Task( () =>
            {
                AppearanceHelper.CopyVisualOverrides( ( (IOccurrence)eval ).Original , eval );
            } ) );
        }
    }
}
