/*
 * Drives the full convection boundary-condition tool. HandleSelectionChanged builds a two-field
 * dimensioning scheme for the current selection, seeded with the last film coefficient and ambient
 * temperature entered. When the user commits new values, the scheme raises ValueChanged. In create
 * mode the handler stores the pair and rebuilds the scheme; in edit mode it runs a full convection
 * command on the edited conditions at once. ExecuteBcCommand reads both values back from the live
 * scheme to create the conditions when the tool completes.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    class FullConvectionBCToolHandler : ScalarBCToolHandler
    {
        /// <summary>
        /// Last pair committed in create mode, with the film coefficient first and the ambient
        /// temperature second. It seeds each new scheme so the values survive a rebuild. It stays
        /// null until the first commit, and then the scheme uses its own defaults.
        /// </summary>
        protected Tuple<double, double> currentFullConvectionValue;

        public FullConvectionBCToolHandler(SpecialResultsBCTool tool, IInteractionWindow window, MainForm mainForm, SpecialResultsBCToolOptions options)
            : base(tool, window, mainForm, options) { }
        void dimSchemeFullConvection_ValueChanged(object sender, ValueChangedEventArgs<double[]> e)
        {
            // The clearing, the command and the rebuilt scheme all run inside the SetFlag scope
            // for SetFocusToMaxValueField, which ends when the using block disposes it.
            using (new SetFlag(SrMultiFieldDimensioningScheme.SetFocusToMaxValueField))
            {
                ClearAllDimensions();
                if (!IsEdit)
                {
                    // Index 0 is the film coefficient and index 1 the ambient temperature, the
                    // same order the scheme uses when it packs the array in SetValue.
                    currentFullConvectionValue = new Tuple<double, double>(e.NewValue[0], e.NewValue[1]);
                    HandleSelectionChanged();
                }
                else
                {
                    // In edit mode the new pair goes straight to EditBcs through the session. The
                    // scheme is then rebuilt whether or not the command succeeded.
                    var command = new SpecialResultsBCFullConvectionCommand(Window, CurrentSolutionEval, EditBcs,
                      GetCurrentSelection(), e.NewValue[0], e.NewValue[1]);

                    Session.Current.ExecuteCommand(command);
                    HandleSelectionChanged();
                }
            }
        }
        internal override void HandleSelectionChanged()
        {
            ClearAllDimensions();

            var eval = GetEvalOfSelection();
            // A scheme is shown for a selected evaluation or for a live condition under edit; with
            // neither, the tool tries to exit.
            if ((eval != null || editBc.IsAlive()))
            {     //this shows ths ruler even if we haven't selected anything so you can select it
                  //set up the dimension
                if (CanComplete)
                {
                    var dimScheme = new SpecialResultsFullConvectionDimensioningScheme(Window.RootUIObject, lastSelectionPoint, currentFullConvectionValue);
                    this.dimScheme = dimScheme;
                    dimScheme.ValueChanged += dimSchemeFullConvection_ValueChanged;
                    // A zero distance with expand set to true; Update adds no dimension when it
                    // cannot find an anchor point.
                    dimScheme.Update(eval, editBc, 0.0F, true);
                }
            }
            else
            {
                ClearAllDimensions();
                TryExitTool();
            }
        }
        protected override ICollection<INominalBoundaryCondition> ExecuteBcCommand()
        {
            if (!CanComplete)
                return null;
            var currentSelection = GetCurrentSelection();
            // Only a full convection scheme carries the two values, so any other scheme gives
            // null, as does an incomplete selection.
            if (dimScheme is SpecialResultsFullConvectionDimensioningScheme)
            {
                double v1 = ((SpecialResultsFullConvectionDimensioningScheme)dimScheme).FilmCoeficient;
                double v2 = ((SpecialResultsFullConvectionDimensioningScheme)dimScheme).AmbientTemperature;
                var command = new SpecialResultsBCFullConvectionCommand(Window, CurrentSolutionEval, EditBcs,
                    currentSelection, v1, v2);

                // Result conditions are returned only when the session reports that the command
                // succeeded; otherwise control falls through to null.
                if (Session.Current.ExecuteCommand(command))
                {
                    PostCommandExecute(command.ResultBCs);
                    return command.ResultBCs;
                }
            }
            return null;
        }
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideSelectFaces"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideComplete"));
        }

    }
}
