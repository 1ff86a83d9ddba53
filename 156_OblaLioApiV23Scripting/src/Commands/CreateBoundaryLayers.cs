using OblaLio.Commands.Script;
using OblaLio.Scripting;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Selection;
using System.ComponentModel.Design;
using System.Linq;





using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Selection;
using System.ComponentModel.Design;
using System.Linq;


namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public partial class CreateBoundaryLayers
    {
        /// <summary>
        /// This script command inflates the mesh on the target surface objects. Inflated volume objects are created.
        /// </summary>
        /// <param name="selection" type="ISelection" selectionType="Face" default="selection(ScriptSelection)">
        /// Surface objects to create boundary layers on
        /// </param>
        /// <param name="secondarySelection" type="ISelection" selectionType="Face">
        /// (Optional) Surface objects to scope boundary layers into the target volume
        /// </param>
        /// <param name="options" type="CreateBoundaryLayersOptions">
        /// Specify boundary layer options
        /// </param>
        /// <param name="info" type="ICommandInfo" default="None">
        /// Specify command info used to collect command actions
        /// </param>
        /// <returns type="CreateBoundaryLayersResult">
        /// Returns the result of the CreateBoundaryLayers command
        /// </returns>

        [SelectionValidation("CreateBoundaryLayers", "selection", "ScriptSelection", "ScriptSelectionError")]
        [SelectionValidation("CreateBoundaryLayers", "secondarySelection", "ScriptSecondarySelection", "ScriptSelectionError")]
        static public CreateBoundaryLayersResult Execute(ISelection selection, ISelection secondarySelection, CreateBoundaryLayersOptions options=null, ICommandInfo info=null)
        {
            // Both selections are passed unfiltered; the secondary one scopes the layers into a
            // target volume and may be empty.
            var items = SelectionMethods.GetEvaluations(selection).ToList();
            var target = SelectionMethods.GetEvaluations(secondarySelection).ToList();
            // options defaults to null in the signature; default options are used when none are given,
            // since every field is read from it here.
            options = options ?? new CreateBoundaryLayersOptions();
            OblaLio.Commands.BoundaryLayersControlInputs parms = new OblaLio.Commands.BoundaryLayersControlInputs {
                InflationOptions = (global::BriveVik.MeshModeler.InflationOptions)options.InflationOptions, NumLayers = options.NumLayers, MaxLayers = options.MaxLayers,
                FirstLayerHeight = options.FirstLayerHeight, FirstAspectRatio = options.FirstAspectRatio,
				InflationGrowthRate = options.InflationGrowthRate, TransitionRatio = options.TransitionRatio,
				MaxThickness = options.MaxThickness, AspectRatio = options.AspectRatio
	        };
            // The info is resolved after the inputs are copied.
            OblaLio.Commands.Script.ICommandInfo commandInfo = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            // Target faces follow the control inputs in the initializer's argument order, which
            // differs from the script parameter order.
            OblaLio.Commands.AmiCreateBoundaryLayersControlCommandInitializer initializer = new OblaLio.Commands.AmiCreateBoundaryLayersControlCommandInitializer(InteractionWindow.ActiveWindow, items, parms, target, commandInfo);
	        bool resultBool = initializer.Execute();
            return new CreateBoundaryLayersResult(resultBool, commandInfo);
        }


    }
}
