/*
 * Edits mass boundary conditions through an on-screen callout, extending the scalar
 * boundary-condition tool with an origin point. Enabling the tool, clicking an origin
 * (StartClickOrigin) and selection changes all end in HandleSelectionChanged. It builds a mass
 * scheme when the type is Mass and an origin exists, and a plain scalar scheme otherwise. The
 * handler keeps currentValue, selectedOrigin and selectedOriginReference in step with the scheme.
 * When a mass callout value changes while editing, or when ExecuteBcCommand runs, a
 * SpecialResultsMassBCCommand is executed through the session.
 */
using Unity;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using MouseButtons = System.Windows.Forms.MouseButtons;

namespace OblaLio
{
    /// <summary>
    /// Tool handler for mass conditions; the origin reference is an evaluation whose point becomes
    /// the default origin.
    /// </summary>
    class MassBCToolHandler : ScalarBCToolHandler
    {
        public MassBCToolHandler(OblaLio.UserInterface.SpecialResultsBCTool tool, IInteractionWindow window, MainForm mainForm, OblaLio.UserInterface.SpecialResultsBCToolOptions options) : base(tool, window, mainForm, options)
        {
        }

        #region Properties

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            // Enabling refreshes the handler's state from the condition being edited, except while
            // undo or redo is rolling, so replayed state is not overwritten.
            set
            {
                base.IsEnabled = value;
                if (value && !UndoManagerBase.Instance.IsRolling)
                {
                    // editBc that is not a mass condition leaves the current value and origin
                    // untouched; the scheme is still rebuilt below.
                    var mcBc = editBc as IMassCondition;
                    if (mcBc != null)
                    {
                        currentValue = mcBc.Value;
                        selectedOriginReference = mcBc.OriginReference;
                        // The origin point is only taken from the condition when it has an origin
                        // reference; otherwise selectedOrigin is cleared.
                        if (selectedOriginReference != null)
                        {
                            selectedOrigin = mcBc.Origin;
                        }
                        else
                        {
                            selectedOrigin = null;
                        }
                    }

                    HandleSelectionChanged();
                }
            }
        }
        #endregion Properties

        #region Dimensioning Scheme
        /// <summary>
        /// Handles an edited mass callout; e carries (origin, mass) pairs, and the new pair becomes
        /// the handler's value and origin before anything is executed.
        /// </summary>
        private void massDimScheme_ValueChanged(object sender, ValueChangedEventArgs<Tuple<Point3D, double>> e)
        {
            // Keeps the scheme from forcing focus to the max-value field while the dimensions are
            // torn down and rebuilt.
            using (new SetFlag(SrMultiFieldDimensioningScheme.SetFocusToMaxValueField, false, true))
            {
                var scheme = sender as SpecialResultsMassDimensioningScheme;
                ClearAllDimensions();
                currentValue = e.NewValue.Item2;
                selectedOrigin = e.NewValue.Item1;
                // Outside edit mode no command runs; the callout is only redrawn with the new
                // values.
                if (!IsEdit)
                {
                    HandleSelectionChanged();
                    ((IHostWindow)Window).UpdateScenes(UpdateSceneType.FilterChange, false, true);
                    return;
                }

                Point3D oldOrigin = scheme.Origin;
                Point3D refOrigin = NominalBoundaryCondition.GetPointFromEval(selectedOriginReference);
                bool vectorBCType = false;
                // The condition becomes a vector type only for a user edit where the origin moved
                // away from the reference point. Example: reference point (0,0,0) and previous
                // scheme origin (1,0,0) gives true; equal points or an unset point gives false.
                if (!isSettingValueBySelection && oldOrigin.IsSet && refOrigin.IsSet && refOrigin != oldOrigin)
                    vectorBCType = true;
                
                var bcCmd = new SpecialResultsMassBCCommand(Window, CurrentSolutionEval, EditBcs, GetCurrentSelection(), selectedOriginReference, selectedOrigin, e.NewValue.Item2, vectorBCType);
                // The scheme is rebuilt only when the command succeeds, but the scenes are
                // refreshed either way.
                if (Session.Current.ExecuteCommand(bcCmd))
                {
                    HandleSelectionChanged();
                }
                ((IHostWindow)Window).UpdateScenes(UpdateSceneType.FilterChange, false, true);
            }
        }

        /// <summary>
        /// Replays the current origin and value through massDimScheme_ValueChanged so that an
        /// origin or direction change is committed like a callout edit.
        /// </summary>
        protected override void UpdateOriginDirection()
        {
            // A scheme that is not yet a mass scheme gets one chance to be rebuilt from the
            // selection; if it still is not, the method returns.
            if (!(dimScheme is SpecialResultsMassDimensioningScheme tempTabularScheme))
                HandleSelectionChanged();
            tempTabularScheme = dimScheme as SpecialResultsMassDimensioningScheme;
            if (tempTabularScheme == null)
                return;
            double temp = tempTabularScheme.Mass;
            // Without a value of its own, the handler adopts the scheme's mass. Example:
            // currentValue null and scheme mass 2.5 make the new pair (newOrigin, 2.5).
            if (!currentValue.HasValue)
                currentValue = temp;
            double oldValue = currentValue.Value;
            Point3D oldOrigin = tempTabularScheme.Origin;
            // The explicitly selected origin wins; otherwise the scheme keeps its own origin.
            Point3D newOrigin = this.SelectedOrigin ?? tempTabularScheme.Origin;
           
            using (new SetFlag(isSettingValueBySelection, true, true))
            {
                massDimScheme_ValueChanged(tempTabularScheme, new ValueChangedEventArgs<Tuple<Point3D, double>>(new Tuple<Point3D, double>(oldOrigin, temp), new Tuple<Point3D, double>(newOrigin, oldValue)));
            }
        }

        #endregion Dimensioning Scheme


        /// <summary>
        /// Takes the preselected evaluation as the origin reference and its point as the origin;
        /// with no preselection the origin is cleared.
        /// </summary>
        protected override void StartClickOrigin()
        {
            IEvaluation lastSelection = ((IHasSelection)this.CurrentContext).Preselection;

            if (lastSelection != null)
            {
                this.selectedOriginReference = lastSelection;
                this.selectedOrigin = NominalBoundaryCondition.GetPointFromEval(lastSelection);
                SetEditBc(lastSelection);

                var currentContext = ((IHasRootContext)base.Window).RootContext;
                // Remembers where the last pick landed so the next callout is anchored there.
                this.lastSelectionPoint = currentContext.SelectionPoints.LastOrDefault().ApproximatePoint;
                this.ToolSelectionMode = SelectionMode.Normal;
            }
            else
            {
                SetEditBc(lastSelection);
                selectedOriginReference = null;
                selectedOrigin = null;
            }

            HandleSelectionChanged();
            ((IHostWindow)Window).UpdateScenes(UpdateSceneType.FilterChange, false, true);
        }
        /// <summary>
        /// Rebuilds the dimensioning scheme from the current selection, or from the edited
        /// condition when nothing is selected.
        /// </summary>
        internal override void HandleSelectionChanged()
        {
            ClearAllDimensions();
            IEvaluation eval = GetEvalOfSelection();
            // With neither a selection nor a live edited condition, there is nothing to dimension
            // and the tool exits.
            if ((eval != null) || NominalHelper.IsAlive(editBc))
            {
                if (bcType == BoundaryConditionType.Mass)
                {
                    // Only a mass condition with an origin gets the mass callout; every other case
                    // falls through to the scalar scheme below.
                    if (this.SelectedOrigin != null)
                    {
                        if (!CanComplete)
                            return;
                        // An unset current value starts the callout at 0.
                        dimScheme = new SpecialResultsMassDimensioningScheme(Window.RootUIObject, lastSelectionPoint,
                            SelectedOrigin, currentValue ?? 0);
                        ((SpecialResultsMassDimensioningScheme)dimScheme).ValueChanged +=
                            massDimScheme_ValueChanged;
                        ((SpecialResultsMassDimensioningScheme)dimScheme).Update(eval, editBc, 0, this.showVectorCompByDefault || this.multiFliedDimExpanded);
                        return;
                    }
                }

                if (!CanComplete)
                    return;
                SpecialResultsDimensioningScheme tempScheme = new SpecialResultsDimensioningScheme(this.Window.RootUIObject, bcType, currentValue);
                dimScheme = tempScheme;
                tempScheme.ValueChanged += new EventHandler<ValueChangedEventArgs<double>>(this.dimScheme_ValueChanged);
                tempScheme.Update(eval, editBc, 0);
            }
            else
            {
                ClearAllDimensions();
                TryExitTool();
            }
        }
        /// <summary>
        /// Commits the active scheme as a mass command; returns null when the tool cannot complete,
        /// the scheme is of neither kind, or the mass command fails.
        /// </summary>
        protected override ICollection<INominalBoundaryCondition> ExecuteBcCommand()
        {
            if (!CanComplete)
                return null;
            ICollection<IEvaluation> currentSelection = GetCurrentSelection();

            // The scalar scheme carries no origin, so the command gets null origin reference and
            // origin and is never a vector type.
            if (dimScheme is SpecialResultsDimensioningScheme scheme)
            {

                var temp = scheme.Value;
                SpecialResultsBCCommandBase testBcCmd;
                testBcCmd = new SpecialResultsMassBCCommand(Window, CurrentSolutionEval, EditBcs, currentSelection, null, null, temp, false);

                if (Session.Current.ExecuteCommand(testBcCmd))
                {
                    PostCommandExecute(testBcCmd.ResultBCs);
                }
                // The scalar branch returns the command's result conditions whether or not
                // execution succeeded.
                return testBcCmd.ResultBCs;
            }

            var massDim = dimScheme as SpecialResultsMassDimensioningScheme;
            if (massDim != null)
            {
                var mass = massDim.Mass;
                var origin = massDim.Origin;
                Point3D tempOriginRef = NominalBoundaryCondition.GetPointFromEval(selectedOriginReference);
                bool tempVectorBCType = false;
                // Same rule as in massDimScheme_ValueChanged: vector type only when both points
                // are set and differ.
                if (tempOriginRef.IsSet && origin.IsSet && tempOriginRef != origin)
                    tempVectorBCType = true;

                var bcCmd = new SpecialResultsMassBCCommand(Window, CurrentSolutionEval, EditBcs, currentSelection, selectedOriginReference, origin, mass, tempVectorBCType);
                if (Session.Current.ExecuteCommand(bcCmd))
                {
                    PostCommandExecute(bcCmd.ResultBCs);
                    return bcCmd.ResultBCs;
                }
            }

            return null;
        }
        #region tool guide

        /// <summary>
        /// Adds the tool guide buttons in workflow order: select faces, select origin, complete.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideSelectFaces"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideSelectOrigin"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideComplete"));
        }
        #endregion
    }
}
