/*
 * Drives the full convection with radiation boundary-condition tool. It works like the two-value
 * convection handler but carries four values through a four-field dimensioning scheme.
 * HandleSelectionChanged builds the scheme from the selection and the last values committed, and
 * the scheme's ValueChanged event feeds values back. Create mode stores the values and rebuilds
 * the scheme, while edit mode applies them at once with a radiation command. ExecuteBcCommand
 * reads the four values from the live scheme when the tool completes.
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
    class FullConvectionRadiationBCToolHandler : ScalarBCToolHandler
    {
        /// <summary>
        /// The four values from the last create-mode commit, in the positional order the command
        /// takes them. This is null until the first commit, and it seeds every scheme this handler
        /// builds.
        /// </summary>
        protected Tuple<double, double, double, double> currentFullConvectionRadiationValue;

        public FullConvectionRadiationBCToolHandler(SpecialResultsBCTool tool, IInteractionWindow window, MainForm mainForm, SpecialResultsBCToolOptions options)
            : base(tool, window, mainForm, options) { }
        void dimSchemeFullConvectionRadiation_ValueChanged(object sender, ValueChangedEventArgs<double[]> e)
        {
            using (new SetFlag(SrMultiFieldDimensioningScheme.SetFocusToMaxValueField))
            {
                ClearAllDimensions();
                if (!IsEdit)
                {
                    // The array positions go into the tuple unchanged, the same order that
                    // ExecuteBcCommand uses for FilmCoeficient, AmbientTemperature, Emissivity and
                    // FarfieldTemperature.
                    currentFullConvectionRadiationValue = new Tuple<double, double, double, double>(e.NewValue[0], e.NewValue[1], e.NewValue[2], e.NewValue[3]);
                    HandleSelectionChanged();
                }
                else
                {
                    // Edit mode passes all four array entries positionally to the command for
                    // EditBcs, then rebuilds the scheme regardless of the command's result.
                    var command = new SpecialResultsBCFullConvectionRadiationCommand(Window, CurrentSolutionEval, EditBcs,
                    GetCurrentSelection(), e.NewValue[0], e.NewValue[1], e.NewValue[2], e.NewValue[3]);

                    Session.Current.ExecuteCommand(command);
                    HandleSelectionChanged();
                }
            }
        }
        internal override void HandleSelectionChanged()
        {
            ClearAllDimensions();

            var eval = GetEvalOfSelection();
            // The scheme needs either a selected evaluation or a live condition under edit;
            // without both, the tool clears its dimensions and tries to exit.
            if ((eval != null || editBc.IsAlive()))
            {     //this shows ths ruler even if we haven't selected anything so you can select it
                  //set up the dimension
                if (CanComplete)
                {
                    var dimScheme = new SpecialResultsFullConvectionRadiationDimensioningScheme(Window.RootUIObject, lastSelectionPoint, currentFullConvectionRadiationValue);
                    this.dimScheme = dimScheme;
                    dimScheme.ValueChanged += dimSchemeFullConvectionRadiation_ValueChanged;
                    // Update gets a zero distance and expand set to true, and adds no dimension
                    // when no anchor point can be derived.
                    dimScheme.Update(eval, editBc, 0.0F, true);
                }
            }
            else
            {
                ClearAllDimensions();
                TryExitTool();
            }
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // This override does not call the base, so unlike the scalar handler it never offers
            // an origin-selection button.
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideSelectFaces"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("BcToolGuideComplete"));
        }

        protected override ICollection<INominalBoundaryCondition> ExecuteBcCommand()
        {
            if (!CanComplete)
                return null;
            var currentSelection = GetCurrentSelection();
            // Only this scheme type exposes the four properties; any other scheme, or a selection
            // that cannot complete, returns null.
            if (dimScheme is SpecialResultsFullConvectionRadiationDimensioningScheme)
            {
                double v1 = ((SpecialResultsFullConvectionRadiationDimensioningScheme)dimScheme).FilmCoeficient;
                double v2 = ((SpecialResultsFullConvectionRadiationDimensioningScheme)dimScheme).AmbientTemperature;
                double v3 = ((SpecialResultsFullConvectionRadiationDimensioningScheme)dimScheme).Emissivity;
                double v4 = ((SpecialResultsFullConvectionRadiationDimensioningScheme)dimScheme).FarfieldTemperature;
                var command = new SpecialResultsBCFullConvectionRadiationCommand(Window, CurrentSolutionEval, EditBcs,
                    currentSelection, v1, v2, v3, v4);

                // Result conditions are post-processed and returned only on success; a failed
                // command falls through to null.
                if (Session.Current.ExecuteCommand(command))
                {
                    PostCommandExecute(command.ResultBCs);
                    return command.ResultBCs;
                }
            }
            return null;
        }
    }
}
