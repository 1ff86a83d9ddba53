/*
 * Drives the interactive placement of a general drawing view on the active sheet. Clicks and mouse
 * moves set a pick point on the sheet, and each change builds or updates one pending
 * AddGeneralViewCommand that is applied to the session as a live preview. A second click while the
 * previewed view exists completes that command, selects the new view and switches to a selection
 * tool; aborting exits without completing. Scale and orientation come from the tool's property
 * proxy, backed by per-root-part caches of the model bounding box and an estimated sheet scale
 * that CheckUpdate clears whenever the root part changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Annotations;
using OblaLio.SessionCore;
using OblaLio.Journal;
using ScaleHelper = OblaLio.Annotations.ScaleHelper;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Also acts as a selection post-filter that rejects every target, so picks made while placing
    /// a view never select sheet content.
    /// </summary>
    public class AddGeneralViewHandler : AbstractClickInteractionHandler, ISelectionPostFilter
    {
        private readonly AddGeneralViewTool tool;
        private Point3D pickPoint;
        private bool pickPointSet;
        /// <summary>
        /// Orientation shown while CatchOrientationSet animates; Orientation returns it only while
        /// isAnimating is true.
        /// </summary>
        private Matrix animatedOrientation;
        private bool isAnimating;
        /// <summary>
        /// Cached scale for lastPartForScaleCalculation; null means no estimate, and GetScale then
        /// falls back to the sheet's own scale.
        /// </summary>
        private double? currentSheetScale;
        /// <summary>
        /// Part the cached scale was computed for; null means GetCurrentScale must recompute on its
        /// next call.
        /// </summary>
        private IPart lastPartForScaleCalculation;
        /// <summary>
        /// Root part seen at the last CheckUpdate, used to notice a root part change and drop stale
        /// caches.
        /// </summary>
        private IPart cachedRootPart;

        public AddGeneralViewHandler(IInteractionWindow window, AddGeneralViewTool tool)
            : base(window)
        {
            this.tool = tool;
        }

        public IDrawingView NewView
        {
            // Forgets the stored view once it has been deleted, so callers never receive a deleted
            // view.
            get
            {
                if (newView != null && newView.IsDeleted)
                    newView = null;
                return newView;
            }
            private set
            {
                newView = value;
            }
        }

        private void StartFastPreview()
        {
            DrawingViewToolHelper.StartFastPreview(
                Window,
                NewView);
        }

        private void FinishFastPreview()
        {
            DrawingViewToolHelper.FinishFastPreview(Window);
        }

        /// <summary>
        /// Compares the current root part with the one seen last time and clears the bounding-box
        /// and scale caches only when they differ, so repeated calls for the same part keep the
        /// caches.
        /// </summary>
        private void CheckUpdate()
        {
            IPart selectedRootPart = rootPart;
            if (cachedRootPart != selectedRootPart)
                Update();
            cachedRootPart = selectedRootPart;
        }

        private void Update()
        {
            DecacheRootPartBoundingBox();
            DecacheCurrentPartScale();
        }

        INamedView namedView;
        private INamedView NamedView
        {
            get { return namedView; }
            set
            {
                namedView = value;
            }
        }

        public IPart RootPart
        {
            get { return rootPart; }
            private set
            {
                // Assigning the same part is a no-op, so the pending command and the user's
                // orientation choice survive repeated selection events.
                if (value == rootPart)
                    return;
                // While this shared flag is held, AbortMouseOperation returns true, so aborting
                // the pending command below does not exit the tool.
                using (new SetFlag(suspendCancelWhileAbortingCommand))
                {
                    rootPart = value;
                    // A command built for the previous part no longer applies, so it is aborted
                    // and dropped before the caches are checked.
                    ClearSavedCommand();
                    CheckUpdate();
                    nonStandardOrientation = null;

                    // Without a part the user's orientation choice is forgotten; with a part, a
                    // preferred orientation is looked up only while the user has not picked one
                    // through CatchOrientationSet.
                    if (rootPart == null)
                        orientationChangedByUser = false;
                    else if (Properties != null && !orientationChangedByUser)
                    {
                        IEvalContext context;
                        NamedProjectionView preferredView;
                        Matrix orientation;

                        switch (DrawingViewToolHelper.TryGetPreferredOrientationForNewView(Sheet, rootPart, NewView, out context, out preferredView, out orientation))
                        {
                            case ViewMatch.MatchedOrientationAndNamedView:
                                Properties.ProjectionViewProperty = preferredView;
                                break;
                            // An orientation that matches no named view is kept in
                            // nonStandardOrientation, which Orientation returns while the property
                            // shows the non-standard view.
                            case ViewMatch.MatchedOrientation:
                                Properties.ProjectionViewProperty = NamedProjectionView.NonStandardProjectionView;
                                nonStandardOrientation = orientation;
                                break;
                            case ViewMatch.None:
                                Properties.ProjectionViewProperty = AddGeneralViewTool.DefaultNamedProjectionView;
                                break;
                        }
                    }

                    // Recomputes the cached scale, which may also change the scale option in
                    // Properties, before listeners are told the properties changed.
                    RefreshCurrentScale();

                    tool.FireOnPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// Projects the root part's bounding box with the given scale and the current orientation
        /// and flags it as too large when either side exceeds 110% of the sheet, or too small when
        /// both sides are under 5%. Example: on a 400 by 300 sheet a 500 by 200 box is too large
        /// since 500 &gt; 440, and a 15 by 10 box is too small since 15 &lt; 20 and 10 &lt; 15. A
        /// replacement scale is taken from an existing scaled view of the model, else from the
        /// sheet estimate, else from the nearest standard scale below (too large) or above (too
        /// small).
        /// </summary>
        private bool ScaleSeemsFlagrantlyWrong(IDrawingSheet sheet, IPart currentPart, double scale,
            out double newScale, out double denominator)
        {
            // SKDEV121202_AddGeneralViewNoLongerFits
            // if the scale is way off, warn the user
            newScale = scale;
            // Stays 1 when the replacement comes from an existing scaled view; only the estimate
            // and standard-scale paths set it.
            denominator = 1;
            Matrix orientation = Orientation;
            Matrix transform = Matrix.CreateScale(scale) * orientation;
            Box usedBox = transform * RootPartBoundingBox;
            // A part with no geometry cannot be judged, so the scale is left alone.
            if (usedBox.IsEmpty)
            {
                return false;
            }
            else
            {
                Vector boxSize = usedBox.Size;
                if (boxSize[0] > 1.1 * sheet.Width || boxSize[1] > 1.1 * sheet.Height)
                {
                    IDrawingView scaledView;
                    if (DrawingViewToolHelper.AnyScaledViewsOfModel(sheet, currentPart, out scaledView))
                    {
                        newScale = scaledView.Scale;
                        return true;
                    }

                    bool applicable;
                    DrawingSheetFactory.EstimateASheetScale(Sheet.Parent, currentPart, Sheet.Width, Sheet.Height, out newScale, out denominator, out applicable);
                    if (!applicable)
                    {
                        ScaleHelper.FindStandardScale(newScale, ScaleHelper.ClosestScaleOption.Lower,
                            out newScale,  // double scale,
                            out denominator);
                    }

                    return true;
                }

                if (boxSize[0] < 0.05 * sheet.Width && boxSize[1] < 0.05 * sheet.Height)
                {
                    IDrawingView scaledView;
                    if (DrawingViewToolHelper.AnyScaledViewsOfModel(sheet, currentPart, out scaledView))
                    {
                        newScale = scaledView.Scale;
                        return true;
                    }

                    bool applicable;
                    DrawingSheetFactory.EstimateASheetScale(Sheet.Parent, currentPart, Sheet.Width, Sheet.Height, out newScale, out denominator, out applicable);
                    if (!applicable)
                    {
                        ScaleHelper.FindStandardScale(newScale, ScaleHelper.ClosestScaleOption.Upper,
                            out newScale,  // double scale,
                            out denominator);
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Forces the next GetCurrentScale to recompute; the cached value is dropped only when it
        /// belonged to a part.
        /// </summary>
        private void DecacheCurrentPartScale()
        {
            if(lastPartForScaleCalculation != null)
                currentSheetScale = null;
            lastPartForScaleCalculation = null;
        }

        /// <summary>
        /// Runs GetCurrentScale only for its side effects: filling the scale cache and possibly
        /// adjusting the scale options in Properties.
        /// </summary>
        private void RefreshCurrentScale()
        {
            double? currentSheetScale;
            GeneralDrawingViewPropertiesProxy properties;
            GetCurrentScale(out currentSheetScale, out properties);
        }

        /// <summary>
        /// Works out the scale for the current root part once per part and returns it with the
        /// property proxy. Because it can rewrite the scale option and value in Properties, every
        /// getter that calls it (Scale, CurrentSheetScale) may change the view properties.
        /// </summary>
        private void GetCurrentScale(out double? sheetScale, out GeneralDrawingViewPropertiesProxy properties)
        {
            CheckUpdate();
            IPart currentPart = RootPart;

            // Until DecacheCurrentPartScale runs, later calls skip this block and just return the
            // cached value.
            if (lastPartForScaleCalculation == null)
            {
                lastPartForScaleCalculation = currentPart;
                currentSheetScale = null;
                if (currentPart != null)
                {
                    // On an empty sheet the scale comes from the sheet estimate when autoscaling
                    // is on and the sheet scale was never set, or from the default scale in user
                    // settings when autoscaling is off; otherwise it stays null and the sheet's
                    // own scale is used.
                    if (Sheet.Views.Count() == 0)
                    {
                        double scaleEstimate, denominatorEstimate;
                        bool applicable;
                        DrawingSheetFactory.EstimateASheetScale(Sheet.Parent, currentPart, Sheet.Width, Sheet.Height,
                            out scaleEstimate, out denominatorEstimate, out applicable);

                        // start with a sensible scale
                        if (UserSettings.Default.AutoscaleDrawingOption)
                        {
                            // but don't override a sheet scale set by the user
                            if (Sheet.ScaleNeverSet)
                                currentSheetScale = scaleEstimate;
                        }
                        else
                            currentSheetScale = UserSettings.Default.DefaultDrawingScaleOption;
                    }
                    else
                    {
                        // When the model already has unscaled views, only a view using its own
                        // scale is checked, and a scale that fails ScaleSeemsFlagrantlyWrong is
                        // replaced by the sheet scale.
                        if (DrawingViewToolHelper.AnyUnscaledViewsOfModel(Sheet, currentPart))
                        {
                            // SKDEV121313_AddGeneralViewScaleSnapBug -- what a mess
                            // add a view in which we have no opinion on scale.  We therefore expect
                            // to snap to either a whole number of sheet scales or
                            // across to the model's scale
                            if (Properties != null &&
                                Properties.ViewScaleOptionsProperty != ViewScaleOptions.UseSheetScale)
                            {
                                double unusedScale, unusedDenominator;
                                if (ScaleSeemsFlagrantlyWrong(Sheet, currentPart, GetScale(currentSheetScale, Properties, Sheet),
                                    out unusedScale, out unusedDenominator))
                                {
                                    // switch automatically to model scale
                                    Properties.ViewScaleOptionsProperty = ViewScaleOptions.UseSheetScale;
                                    Properties.ViewScaleProperty = new ScaleValuePair(Sheet);
                                }
                            }

                            // otherwise (UseOwnScale) let them deal with their own nonsense.

                        }
                        else
                        {
                            // add a view in which we've already been given a scale by another view.  The other
                            // view is presumably aligned in some easy-to-understand way which means that
                            // we'll have to contradict it.  Rule here is more standard:
                            // if the scale looks bad for the view's size either
                            // 1) there's a reasonable model scale we can adopt instead and/or
                            // 2) use the next larger/smaller sheet scale that makes things fit using our unique alignment
                            // ... in that order

                            double scale, denominator;
                            // Here the scale is checked whatever option is set; the replacement
                            // scale and denominator from the check are used below.
                            if (Properties != null && ScaleSeemsFlagrantlyWrong(Sheet, currentPart, GetScale(currentSheetScale, Properties, Sheet),
                                out scale, out denominator))
                            {
                                // If a custom scale is wrong but the sheet scale fits, the option
                                // switches to the sheet scale, and scale is set to -1 before the
                                // IsValidScale test below.
                                double wholeSheetScaleInModelUnits;
                                
                                // this bit enables the default behavior for a new view
                                if (Properties.ViewScaleOptionsProperty == ViewScaleOptions.UseCustomScale &&
                                    !ScaleSeemsFlagrantlyWrong(Sheet, currentPart, Sheet.Scale,
                                    out wholeSheetScaleInModelUnits, out wholeSheetScaleInModelUnits))
                                {
                                    // in this case we'll use the sheet scale instead
                                    Properties.ViewScaleOptionsProperty = ViewScaleOptions.UseSheetScale;
                                    // so that if a standard scale results below we'll hawl off and use it
                                    scale = -1;
                                }
                                // A valid replacement becomes a custom scale on the properties.
                                if (ScaleHelper.IsValidScale(scale))
                                {
                                    Properties.ViewScaleOptionsProperty = ViewScaleOptions.UseCustomScale;
                                    ScaleValuePair pair;
                                    // Falls back to a pair built from the raw number when no pair
                                    // can be made from the sheet context.
                                    if (!ScaleValuePair.TryCreate(Sheet, scale, denominator, out pair))
                                        pair = new ScaleValuePair(scale, scale.ToString());// can be used without sheet/ unit context
                                    Properties.ViewScaleProperty = pair;
                                }
                            }
                        }
                    }
                }
            }
            // Both outputs are filled on every path, including when no part is selected.
            properties = Properties;
            sheetScale = currentSheetScale;
        }
        
        /// <summary>
        /// Returns the cached scale, recomputing it first if needed; this can change Properties as
        /// a side effect.
        /// </summary>
        private double? CurrentSheetScale
        {
            get
            {
                double? returnValue;
                GeneralDrawingViewPropertiesProxy properties;
                GetCurrentScale(out returnValue, out properties);
                return returnValue;
            }
        }

        /// <summary>
        /// Box.Empty marks the box as not yet computed, so a part whose box is empty is measured
        /// again on each access.
        /// </summary>
        private Box rootPartBoundingBox;
        private void DecacheRootPartBoundingBox()
        {
            rootPartBoundingBox = Box.Empty;
        }
        public Box RootPartBoundingBox
        {
            get
            {
                // Runs first so that a root part change empties the cached box before it is read.
                CheckUpdate();
                // but we can cache the bounding box
                if (rootPartBoundingBox.IsEmpty)
                {
                    IPart rootPart = RootPart;
                    // Measured in model space with an identity transform;
                    // ScaleSeemsFlagrantlyWrong applies scale and orientation to it afterwards.
                    rootPartBoundingBox = DrawingViewHelper.GetModelBoundingBox(
                        rootPart,
                        Matrix.Identity,
                        Sheet);
                }
                return rootPartBoundingBox;
            }
        }

        public IDrawingSheet Sheet { get { return DrawingWindowHelper.TryGetSheet(Window); } }

        private Point3D PickPoint
        {
            get { return pickPoint; }
            set
            {
                // Setting a point also marks it as set; DemandCommand builds no command until this
                // is true.
                pickPoint = value;
                pickPointSet = true;
            }
        }

        private bool PickPointSet
        {
            get { return pickPointSet; }
            set { pickPointSet = value; }
        }

        private void ClearPickPoint()
        {
            // The setter marks the point as set, so the flag must be cleared after it.
            PickPoint = Point3D.Origin;
            PickPointSet = false;
        }

        private Point3D ModelOrigin
        {
            get
            {
                // The bounding-box centre anchors the model on the pick point; a part without
                // geometry is anchored at the origin.
                Box usedBox = RootPartBoundingBox;
                if (usedBox.IsEmpty)
                {
                    return Point3D.Origin;
                }
                else
                {
                    return usedBox.Center;
                }
            }
        }

        /// <summary>
        /// Set once the user picks a projection, after which root part changes no longer replace
        /// the orientation with a preferred one.
        /// </summary>
        bool orientationChangedByUser;
        Matrix nonStandardOrientation = null;

        public Matrix Orientation
        {
            // Priority: the animated orientation during a spin, then a stored non-standard
            // orientation, then the selected named view, then the tool's default view when there
            // are no properties.
            get
            {
                if (isAnimating)
                    return AnimatedOrientation;

                if (Properties != null)
                {
                    NamedProjectionView namedView = Properties.ProjectionViewProperty;
                    if (namedView == NamedProjectionView.NonStandardProjectionView &&
                        nonStandardOrientation != null)
                        return nonStandardOrientation;
                    return namedView.GetProjection(Window);
                }
                else
                    return AddGeneralViewTool.DefaultNamedProjectionView.GetProjection(Window);
            }
        }

        public Matrix AnimatedOrientation
        {
            get { return animatedOrientation; }
            // Each frame of the animation re-applies the pending command, so the preview turns
            // with it.
            set
            {
                animatedOrientation = value;
                ApplyCommand();
            }
        }

        /// <summary>
        /// Handles a projection chosen by the user and spins the preview from the previous
        /// projection to the new one.
        /// </summary>
        public void CatchOrientationSet(object newValue)
        {
            // A null value is ignored without marking the orientation as user-chosen.
            if (newValue == null) return;
            orientationChangedByUser = true;

            NamedProjectionView newNamedProjectionView = (NamedProjectionView)newValue;
            // The non-standard entry counts as a user choice but has no named projection to
            // animate to.
            if (newNamedProjectionView == NamedProjectionView.NonStandardProjectionView)
                return;

            // Marks the named view as changed, so ApplyCommand discards a command built with the
            // previous named view.
            resetVisibility = true;
            NamedView = newNamedProjectionView.ViewEval;

            // While this is set, Orientation returns AnimatedOrientation instead of reading
            // Properties.
            isAnimating = true;
            try
            {
                AnimatedOrientation = this.Properties.OldProjectionViewProperty.GetProjection(Window);
                GeneralViewSpinProxy animator = new GeneralViewSpinProxy(this);
                animator.AnimateProjectionCommand(newNamedProjectionView.GetProjection(Window), false);
            }
            finally
            {
                // Reset in finally so an exception during animation cannot leave Orientation stuck
                // on the animated value.
                isAnimating = false;
            }
        }


        /// <summary>
        /// Order: a custom scale from the properties, then the cached sheet scale, then the sheet's
        /// scale. Example: with the option UseSheetScale and a cached 0.5, the result is 0.5; with
        /// no cache, it is sheet.Scale.
        /// </summary>
        private static double GetScale(double? currentSheetScale, GeneralDrawingViewPropertiesProxy properties, IDrawingSheet sheet)
        {
            if (properties != null && properties.ViewScaleOptionsProperty == ViewScaleOptions.UseCustomScale)
                return properties.ViewScaleProperty.Scale;
            if (currentSheetScale != null)
                return (double)currentSheetScale;
            else
                return sheet.Scale;
        }
        /// <summary>
        /// Goes through GetCurrentScale, so reading it may fill the scale cache and adjust
        /// Properties.
        /// </summary>
        internal double Scale
        {
            get
            {
                double? currentSheetScale;
                GeneralDrawingViewPropertiesProxy properties;
                GetCurrentScale(out currentSheetScale, out properties);
                return GetScale(currentSheetScale, properties, Sheet);
            }
        }

        private Matrix TransformToSheet
        {
            get
            {
                // Combines pick point, scale, orientation and the bounding-box centre into the
                // model-to-sheet transform.
                return DrawingView.CreateTransformToSheet
                (
                    PickPoint,
                    Scale,
                    Orientation,
                    ModelOrigin
                );
            }
        }

        internal GeneralDrawingViewPropertiesProxy Properties
        {
            get { return tool.ViewProperties; }
        }

        IPart rootPart;
        IDrawingView newView;

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Setting the current state again does nothing, so handlers are never subscribed
                // twice.
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;

                // Runs after the base state changes; the assignment below runs once subscriptions
                // are set up or removed.
                RootPart = tool.SelectedOrDefaultViewRootPart;

                if (value)
                {
                    Properties.DrawingViewPropertiesChanged += Properties_DrawingViewPropertiesChanged;
                    tool.SelectedPartChanged += tool_SelectedPartChanged;
                    ClearPickPoint();
                    // Cleared so a new placement session is not treated as already completed.
                    completed = false;
                }
                else
                {
                    Properties.DrawingViewPropertiesChanged -= Properties_DrawingViewPropertiesChanged;
                    tool.SelectedPartChanged -= tool_SelectedPartChanged;
                    // Disabling aborts any previewed view that was not completed.
                    ClearSavedCommand();
                    ClearPickPoint();
                }

                if (value)
                {
                    RootPart = tool.SelectedOrDefaultViewRootPart;
                }
                else
                {
                    // Clearing the part also forgets the user's orientation choice.
                    RootPart = null;
                }
            }
        }

        /// <summary>
        /// Raises the root part change on the properties, takes the newly selected part and
        /// re-applies the preview, then raises the change again.
        /// </summary>
        void tool_DoSelectedPartChanged()
        {
            if (tool != null && tool.ViewProperties != null)
                tool.ViewProperties.OnRootPartChanged(EventArgs.Empty);
            RootPart = tool.SelectedOrDefaultViewRootPart;
            ApplyCommand();
            if (tool != null && tool.ViewProperties != null)
                tool.ViewProperties.OnRootPartChanged(EventArgs.Empty);
        }

        void tool_SelectedPartChanged(object sender, SubjectEventArgs<IPart> e)
        {
            // The update is queued through the journal on the host control, not run inside the
            // selection event.
            JournalManager.Instance.JournalBeginInvoke(((IHostWindow)Window).Control, new System.Windows.Forms.MethodInvoker(tool_DoSelectedPartChanged));
        }

        void Properties_DrawingViewPropertiesChanged(object sender, EventArgs e)
        {
            // Every property edit re-applies the pending command so the preview follows it.
            ApplyCommand();
        }

        /// <summary>
        /// Static, so it is shared by all handler instances, including the static
        /// TryAddExternalDocumentToRootPartsList.
        /// </summary>
        private static readonly Flag suspendCancelWhileAbortingCommand = false;

        /// <summary>
        /// Adds a view of an external file to the active sheet and offers its root part on the
        /// current tool. A running journal supplies the file name; otherwise the user is asked for
        /// one.
        /// </summary>
        public static void TryAddExternalDocumentToRootPartsList(bool isJournalRunning, string fileName)
        {
            using (new SetFlag(suspendCancelWhileAbortingCommand))
            {
                IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);
                // Does nothing when the active window shows no sheet.
                if (sheet == null) return;
                if (!isJournalRunning)
                {
                    fileName = FileHelper.GetOpenFileNameFromUser(
                        delegate(OpenFileDialogEx dialog)
                        {
                            dialog.Title = OblaLio.Properties.Resources.BrowseForExternalDocument;
                        });
                }
                // A cancelled dialog or empty name stops here.
                if (string.IsNullOrEmpty(fileName))
                    return;

                // The whole operation is gated by this incubator option.
                if (!IncubatorOptions.DrawingViewsToExternalModels)
                    return;

                AddViewFromExternalDocumentCommand command = new AddViewFromExternalDocumentCommand(sheet, fileName);

                Session.Current.ExecuteCommand(command);
                AddGeneralViewTool.SelectPartToImportOnCurrentTool(command.RootPart);
                // Disposed once the root part has been passed to the tool.
                command.TemporaryHolder.Dispose();
            }
        }


        /// <summary>
        /// While held, AbortMouseOperation returns false without starting another exit, which keeps
        /// tool switching from re-entering ExitAddGeneralViewTool.
        /// </summary>
        private readonly Flag exitingTool = false;
        private OblaLio.Commands.AddGeneralViewCommand cmd;

        // SKDEV 115680 - Experiencing crashes when using non-parallel Sketch Blocks based Create Section or Create View commands.

        private void ExitAddGeneralViewTool(IDrawingView newView)
        {
            // Set the view as a selection in the tree.
            FinishFastPreview();
            // A view is completed only when it exists and the pending command is applying or
            // applied with a live view; cmd_Completed is hooked only during that completion.
            if (newView != null && !newView.IsDeleted)
            {
                OblaLio.Commands.AddGeneralViewCommand command = cmd;
                if (command != null)
                {
                    CommandState cmdState = command.State;
                    if (cmdState == CommandState.Applying || cmdState == CommandState.Applied)
                    {
                        if (command.NewView != null && !command.NewView.IsDeleted)
                        {
                            command.Completed += cmd_Completed;
                            try
                            {
                                Session.Current.CompleteCommand(false, false);
                            }
                            finally
                            {
                                command.Completed -= cmd_Completed;
                            }
                        }
                    }
                }
            }
            // Drops the pending command; when nothing was completed, this aborts the preview.
            ClearSavedCommand();
            ClearPickPoint();

            // If completion did not already select the view and switch tools, it is done here;
            // after an abort the selection is set to null.
            if (!completed)
            {
                using (new SetFlag(exitingTool))
                {
                    CurrentContext.SingleSelection = newView;

                    // For SE GOLD, ensure that we do not exit tools that embed a window
                    // instead, reset the active tool back to the default Select Tool
                    if (ApplicationHelper.Instance.IsDisco)
                        ViewEmbedding.SetSelectTool(Window);
                    else
                        SetToolCommand.Execute(Window, new SelectionTool(Window, SelectionToolMode.Normal),
                                               UICommandHelper.SelectCommand.Text);
                }
            }
        }

        /// <summary>
        /// Set by cmd_Completed so ExitAddGeneralViewTool does not switch tools a second time.
        /// </summary>
        private bool completed = false;
        /// <summary>
        /// Selects the completed view and switches to the selection tool, or to the select tool of
        /// an embedded window when IsDisco is true.
        /// </summary>
        private void cmd_Completed(object sender, EventArgs e)
        {
            OblaLio.Commands.AddGeneralViewCommand command = sender as OblaLio.Commands.AddGeneralViewCommand;
            if (command == null)
                return;
            using (new SetFlag(exitingTool))
            {
                this.completed = true;
                CurrentContext.SingleSelection = command.NewView;

                // For SE GOLD, ensure that we do not exit tools that embed a window
                // instead, reset the active tool back to the default Select Tool
                if (ApplicationHelper.Instance.IsDisco)
                    ViewEmbedding.SetSelectTool(this.Window);
                else
                    SetToolCommand.Execute(Window, new SelectionTool(Window, SelectionToolMode.Normal), UICommandHelper.SelectCommand.Text);
            }
        }

        #region ISelectionPostFilter Members

        bool ISelectionPostFilter.IsValid(IEvaluation target, bool preselection)
        {
            // Rejects every target, for preselection as well as selection.
            return false;
        }

        #endregion



        /// <summary>
        /// Returns the pending command, creating it or updating it from the current properties,
        /// orientation and pick point. Returns null when disabled, or when no pick point or root
        /// part exists yet.
        /// </summary>
        OblaLio.Commands.AddGeneralViewCommand DemandCommand()
        {
            if (!IsEnabled)
                return null;

            // A command for another root part is aborted, so a new one is built below.
            if (cmd != null)
                if (RootPart != cmd.RootPart)
                    ClearSavedCommand();

            if (cmd == null)
            {
                if (PickPointSet && RootPart != null)
                {
                    DrawingViewRenderingModes rm = Properties.DrawingViewRenderingModesProperty;
                    // SKDEV121214_DrawingUI_AddGeneralViewLostInput -- tried to use sheet Scale instead of current sheet scale - FAILURE
                    if (Properties.ViewScaleOptionsProperty == ViewScaleOptions.UseCustomScale &&
                        Properties.ViewScaleProperty.IsValid)
                    {
                        double userScale = Properties.ViewScaleProperty.Scale;
                        cmd = new Commands.AddGeneralViewCommand(Sheet, RootPart, Orientation, PickPoint, rm, userScale, null);
                    }
                    else
                        cmd = new Commands.AddGeneralViewCommand(Sheet, RootPart, Orientation, PickPoint, rm, null, CurrentSheetScale);
                    // The named view is given only at creation, which is why ApplyCommand rebuilds
                    // the command when the named view changes.
                    if (NamedView != null)
                        cmd.NamedView = NamedView;
                    // The hook records the created view in NewView each time the command is
                    // applied.
                    cmd.Applied += command_Applied;
                }
            }
            else
            {
                // An existing command is updated in place with the same scale rule as at creation.
                DrawingViewRenderingModes rm = Properties.DrawingViewRenderingModesProperty;
                // SKDEV121214_DrawingUI_AddGeneralViewLostInput -- tried to use sheet Scale instead of current sheet scale - FAILURE
                if (Properties.ViewScaleOptionsProperty == ViewScaleOptions.UseCustomScale &&
                    Properties.ViewScaleProperty.IsValid)
                {
                    double userScale = Properties.ViewScaleProperty.Scale;
                    cmd.UserScale = userScale;
                    cmd.SheetScale = null;
                }
                else
                {
                    cmd.UserScale = null;
                    cmd.SheetScale = CurrentSheetScale;
                }
                cmd.RenderModes = rm;
                cmd.Orientation = Orientation;
                cmd.PickPoint = PickPoint;
            }


            return cmd;
        }

        /// <summary>
        /// Unhooks the applied handler and aborts the command in the session only while it is
        /// applying or applied; the reference is dropped in every case.
        /// </summary>
        private void ClearSavedCommand()
        {
            if (cmd != null)
            {
                cmd.Applied -= command_Applied;
                switch( cmd.State)
                {
                    case CommandState.Applying:
                    case CommandState.Applied:
                        Session.Current.AbortCommand(false, false);
                        break;
                }
            }
            cmd = null;
        }

        /// <summary>
        /// Set by CatchOrientationSet and cleared by every ApplyCommand call.
        /// </summary>
        private bool resetVisibility = false;

        /// <summary>
        /// Re-applies the pending command to the session and refreshes the scenes; returns the
        /// session's result, false when there is no command to apply.
        /// </summary>
        private bool ApplyCommand()
        {
            // The held flag keeps the abort from exiting the tool while the command with the
            // outdated named view is dropped.
            if(resetVisibility && cmd != null && NamedView != cmd.NamedView)
            {
                using (new SetFlag(suspendCancelWhileAbortingCommand))
                {
                    ClearSavedCommand();
                }
            }

            OblaLio.Commands.AddGeneralViewCommand applyCommand = DemandCommand();
            resetVisibility = false;

            if (applyCommand != null && !applyCommand.IsAborted)
            {
                // When this returns true, fast preview starts and the property panel of the main
                // form is refreshed.
                bool cancelled = Session.Current.ApplyCommand(applyCommand);
                if (cancelled)
                    StartFastPreview();

                IInteractionWindow window = Window;
                if (window != null)
                    window.UpdateScenes();

                if (cancelled)
                {
                    if (MainForm.Instance != null)
                    {
                        MainForm.Instance.UpdateProperties();
                    }
                }
                return cancelled;
            }
            else
                return false;
        }

        void command_Applied(object sender, EventArgs e)
        {
            // Keeps the latest created view so Click can tell that a preview exists.
            Commands.AddGeneralViewCommand cmd = (Commands.AddGeneralViewCommand)sender;
            if (cmd != null)
            {
                IDrawingView v = cmd.NewView;
                if (v != null)
                {
                    NewView = v;
                }
            }
        }

        #region IInteractionHandler Members

        public override void StartClick(ILine cursorRay)
        {
            // Pressing the button is handled like a click; MouseDown does nothing.
            Click(cursorRay);
        }

        public override void Click(ILine cursorRay)
        {
            // A click while a live previewed view exists moves it to the new point and completes
            // it; any other click only sets the point and builds the preview.
            if (PickPointSet && RootPart != null && NewView != null && !NewView.IsDeleted)
            {
                PickPoint = Sheet.ToSheet(cursorRay);
                ApplyCommand();
                // Re-checked because re-applying can leave the view deleted, and then the tool
                // stays open.
                if (NewView != null && !NewView.IsDeleted)
                {
                    ExitAddGeneralViewTool(this.newView);
                }
            }
            else
            {
                PickPoint = Sheet.ToSheet(cursorRay);
                ApplyCommand();
            }
        }

        public override bool AbortMouseOperation()
        {
            // if we're cancelling a command, don't cancel the tool
            if (suspendCancelWhileAbortingCommand)
                return true;
            if (exitingTool)
                return false;

            // Any other abort leaves the tool without completing the view.
            ExitAddGeneralViewTool(null);
            return false;
        }

        public override MouseOperation MouseOperation
        {
            // Hover mode lets MouseMoved drag the preview while the button is held.
            get { return MouseOperation.Hover; }
        }

        public override void MouseDown(ILine cursorRay)
        {
            // "Click" will be called for us 
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            // While the button is held, the pick point follows the cursor and the preview is
            // re-applied on each move.
            if (IsClicked)
            {
                PickPoint = Sheet.ToSheet(cursorRay);
                ApplyCommand();
                return true;
            }

            return base.MouseMoved(cursorRay);
        }

        public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
        {
            // No overlay of its own is drawn.
            return Collections.EmptyCollection<Point3D[]>.Default;

        }
        #endregion

    }
}
