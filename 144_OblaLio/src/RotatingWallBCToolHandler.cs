/*
 * Drives the interactive tool that creates or edits a rotating-wall boundary condition. It takes
 * an origin from a preselection, builds a rotating-wall dimensioning scheme around the current
 * selection, and turns edits in that scheme into a SpecialResultsBCRotatingWallCommand.
 * HandleSelectionChanged is the hub: it clears dimensions, recovers an existing condition's origin
 * and vector when needed, creates a new scheme and subscribes dimSchemeRotWall_ValueChanged to it.
 * selectedOrigin, selectedOriginReference and CurrentVectorValue are shared state, and they must
 * be set before the scheme is rebuilt because the scheme is constructed from them.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.UserInterface;
using OblaLio.SpecialResultsFoundation;
using System.Linq;

namespace OblaLio
{
    /// <summary> 
    /// This class is called by SpecialResultsRotatingWallHandler. 
    /// Refactoring out generic / shared code, 
    /// reducing duplication of code with handler vector based BCs
    /// </summary>
    internal class RotatingWallBCToolHandler : VectorBCToolHandler
    {
        #region initialization
         
        public RotatingWallBCToolHandler(
            SpecialResultsBCTool tool,
            IInteractionWindow window,
            MainForm mainForm,
            SpecialResultsBCToolOptions options)
            : base(tool, window, mainForm, options)
        { }


        protected override void OnEnabled()
        {
            // Resets the fallback vector to the unit X direction, so a scheme built before any
            // vector is known still has a non-zero default direction to fall back on.
            lastNoneZeroVector = Direction.DirX.UnitVector;
            SetDefaultExpandVector();

            // When initializing this tool, see if we were launched for edit, and had a working instance to edit
            if (UndoManagerBase.Instance.IsRolling) return;
            {
                // Only a condition implementing IRemoteCondition contributes an origin. An unset
                // origin is ignored, which keeps any earlier selectedOrigin, but the reference is
                // copied even when it is null.
                var remoteCond = editBc as IRemoteCondition;
                if (remoteCond != null)
                {
                    if (remoteCond.Origin.IsSet) selectedOrigin = remoteCond.Origin;
                    selectedOriginReference = remoteCond.OriginReference;
                }
                HandleSelectionChanged();
            }
        }

        #endregion

        #region methods
        public override Point3D? SelectedOrigin
        {
            get { return selectedOrigin; }
        }

        /// <summary>
        /// With a preselection, its point becomes the origin. Without one, the origin and its
        /// reference are cleared and the edit condition is set from null. Both paths then rebuild
        /// the dimensions and redraw the graphics.
        /// </summary>
        protected override void StartClickOrigin()
        {
            var preselection = CurrentContext.Preselection;

            if(preselection!=null)
            {
                selectedOriginReference = preselection;
                selectedOrigin = OblaLio.NominalBoundaryCondition.GetPointFromEval(preselection);

                SetEditBc(preselection);

                // Get anchor pt for moving dimension later
                var context = Window.RootContext;
                // The last selection point is stored so that the next scheme can anchor its
                // dimension callout there.
                lastSelectionPoint = context.SelectionPoints.LastOrDefault().ApproximatePoint;

                // The direction is read from the clicked object only when no vector exists yet, so
                // a value the user already has is not replaced by the picked geometry.
                if (!CurrentVectorValue.HasValue)
                {
                    Direction? dir = TransformHelper.GetDirectionFromObject(preselection, out selectedDirOrigin);
                    UpdateCurrentVectorValue(dir); // Only updates if dir has a value
                }

                // Notifies the tool handler to go back to normal mode.
                ToolSelectionMode = SelectionMode.Normal;

            }
            else
            {
                SetEditBc(preselection);
                selectedOriginReference = null;
                selectedOrigin = null;
            }
           
            HandleSelectionChanged();
            Window.UpdateScenes(UpdateSceneType.Graphics, false, true);
       }

        private void dimSchemeRotWall_ValueChanged(
            object sender,
            ValueChangedEventArgs<Tuple<Vector, Point3D?>> e)
        {
            // The flag stays false for the whole body and is restored when the using block
            // disposes it.
            using (new SetFlag(SrMultiFieldDimensioningScheme.SetFocusToMaxValueField, false))
            {
                // Changes in dimension scheme get reflected by a change in current values
                var scheme = (sender as SpecialResultsRotatingWallDimensioningScheme);

                // Save the state
                CurrentVectorValue = e.NewValue.Item1; // a rotating wall vector value won't be a null vector
                // currentMagnitude is kept in step with the vector because the next scheme built
                // in HandleSelectionChanged is constructed from it.
                currentMagnitude = e.NewValue.Item1.Magnitude;
                // The origin is overwritten only when the scheme holds a custom origin. Otherwise
                // selectedOrigin keeps its earlier value, possibly null, and the handle falls back
                // to scheme.Origin.
                if (scheme.HasCustomOrigin)
                    selectedOrigin = e.NewValue.Item2;

                // In create mode, a change only rebuilds the scheme and the handle. In edit mode,
                // every change immediately runs a command against the edited conditions.
                if (!IsEdit)
                {
                    HandleSelectionChanged();

                    if (CurrentVectorValue != null && scheme != null)
                    {
                        ClearHandle();
                        SetupHandle(SelectedOrigin ?? scheme.Origin, CurrentVectorValue.Value.Direction);
                    }

                    // Executing and leaving happens only when the tool is set to exit when done,
                    // the multi-field dimension is collapsed, and the change did not come from
                    // selection as UpdateOriginDirection marks it.
                    if (exitWhenDone && !multiFliedDimExpanded && !(bool)isSettingValueBySelection)
                    {
                        var results = ExecuteBcCommand();
                        if (TryExitTool()) SetSelection(results);
                    }

                }
                else
                {
                    // Detect if origin was changed by doing another click-based drag
                    var modScheme = scheme;
                    var startOrigin = modScheme.Origin;
                    var newOriginPoint = NominalBoundaryCondition.GetPointFromEval(selectedOriginReference);
                    bool changeOrigin = false;
                    // The origin counts as changed only for a typed edit, when both points are set
                    // and they differ; an unset point on either side leaves the stored origin
                    // alone.
                    if (!isSettingValueBySelection && startOrigin.IsSet && newOriginPoint.IsSet &&
                            newOriginPoint != startOrigin) changeOrigin = true;

                    // Run the BC update
                    var app = new SpecialResultsBCRotatingWallCommand(
                        Window,
                        CurrentSolutionEval, EditBcs, GetCurrentSelection(),
                        new Vector(e.NewValue.Item1.X, e.NewValue.Item1.Y, e.NewValue.Item1.Z),
                        selectedOriginReference, selectedOrigin, changeOrigin);

                    // When the command fails, all dimensions are cleared rather than left showing
                    // values that were not applied.
                    if (Session.Current.ExecuteCommand(app))
                    {
                        HandleSelectionChanged();

                        if (CurrentVectorValue != null && selectedOrigin != null && selectedOrigin.Value.IsSet && scheme != null)
                        {
                            ClearHandle();
                            SetupHandle(selectedOrigin.Value, CurrentVectorValue.Value.Direction);
                        }
                    }
                    else
                    {
                        ClearAllDimensions();
                    }
                }
            } // flag resets
        }
        /// <summary>
        /// Replays the current origin and vector through dimSchemeRotWall_ValueChanged as though
        /// the scheme had been edited, so the handle, the rebuild and the command logic are shared
        /// with typed edits. The old tuple comes from the scheme, and the new tuple comes from the
        /// selection or the current value.
        /// </summary>
        protected override void UpdateOriginDirection()
        {
            ClearHandle();
            if (!(dimScheme is SpecialResultsRotatingWallDimensioningScheme scheme)) return;

            var originalVector = scheme.Vector; // can be null value
            var originalOrigin = scheme.Origin; // may contain NaNs

            var newOrigin = SelectedOrigin ?? originalOrigin;

            if (CurrentVectorValue == null) CurrentVectorValue = originalVector;
            var newVector = CurrentVectorValue.Value;

            using (new SetFlag(isSettingValueBySelection, true))
            {
                dimSchemeRotWall_ValueChanged(scheme, new ValueChangedEventArgs<Tuple<Vector, Point3D?>>(
                      new Tuple<Vector, Point3D?>(originalVector, originalOrigin),
                      new Tuple<Vector, Point3D?>(newVector, newOrigin)));
            }
        }

        internal override void HandleSelectionChanged()
        {
            ClearAllDimensions();
            var eval = GetEvalOfSelection();


            if (eval != null || NominalHelper.IsAlive(editBc))
            {

                var condition = editBc as IRotatingWallCondition;
                // When editBc is not a live rotating-wall condition, the handler adopts the first
                // live condition of the same BcType found on the selected evaluation. If there is
                // none, condition is null and the stored values stay untouched.
                if (!NominalHelper.IsAlive(condition))
                {
                    var part = CurrentPartHelper.GetRootPart(Window);

                    

                   
                    var editBco =  SpecialResultsFoundation.NominalBoundaryConditionHelper.SpecialResultsGetAllBCInfo(eval, SolutionManager.CurrentSolution, part)
                        .FirstOrDefault(b => NominalHelper.IsAlive(b) && b.Type == BcType);
                    
                    condition = editBco as IRotatingWallCondition;
                    if (condition != null)
                    {
                        if (condition.Origin.IsSet) selectedOrigin = condition.Origin;
                        if (condition.OriginReference != null) selectedOriginReference = condition.OriginReference;
                        CurrentVectorValue = condition.VectorValue;
                    }
                }

                // When the tool cannot complete, the dimensions stay cleared and no scheme is
                // built.
                if (!CanComplete) return;
                


                var scheme = new SpecialResultsRotatingWallDimensioningScheme(Window.RootUIObject,
                    lastSelectionPoint, SelectedOrigin, CurrentVectorValue, currentMagnitude, lastNoneZeroVector);
                this.dimScheme = scheme;
                scheme.ValueChanged += dimSchemeRotWall_ValueChanged;
                // The vector components are expanded when requested by default or when the
                // multi-field dimension is already expanded. The default flag is reset afterwards,
                // so only the first build expands because of it.
                scheme.Update(eval, editBc, 0, showVectorCompByDefault || multiFliedDimExpanded);
                showVectorCompByDefault = false;

                if (CurrentVectorValue == null) {
                    CurrentVectorValue = scheme.Vector;
                }
                

                ClearHandle();

                // The handle uses the origin and vector the scheme resolved in Update, which
                // covers the case where no origin was selected.
                SetupHandle(scheme.Origin, scheme.Vector.Direction);
            }
            else
            {
                // When there is neither a selection nor a live edit condition, there is nothing to
                // dimension, so the tool tries to exit.
                ClearAllDimensions();
                TryExitTool();
            }
        }

          /// <summary>
          /// Returns null when the tool cannot complete, when dimScheme is not a rotating-wall
          /// scheme, or when the command fails. It uses scheme.Vector, and unlike the edit path its
          /// origin-change test does not depend on the selection flag.
          /// </summary>
          protected override ICollection<INominalBoundaryCondition> ExecuteBcCommand()
        {
            if (!CanComplete) return null;

            ICollection<IEvaluation> currSelection = GetCurrentSelection();

            if(dimScheme is SpecialResultsRotatingWallDimensioningScheme scheme)
            {

                // Detect if origin was changed by doing another click-based drag
                var startOrigin = scheme.Origin;
                var newOriginPoint = NominalBoundaryCondition.GetPointFromEval(selectedOriginReference);
                bool changeOrigin = false;
                if (newOriginPoint.IsSet && startOrigin.IsSet && newOriginPoint != startOrigin) changeOrigin = true;

                var cmd = new SpecialResultsBCRotatingWallCommand(
                    Window,
                    CurrentSolutionEval, EditBcs, currSelection,
                    scheme.Vector,
                    selectedOriginReference, 
                    SelectedOrigin, 
                    changeOrigin);
                
                if (Session.Current.ExecuteCommand(cmd))
                {
                    // Post-processing runs on the resulting conditions before they are returned to
                    // the caller.
                    PostCommandExecute(cmd.ResultBCs);
                    return cmd.ResultBCs;
                }
            }
            return null;
        }
        #endregion
         
        
    }
}
