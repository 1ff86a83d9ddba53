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
using OblaLio.Api.V23.Scripting.Selection;

using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Selection;
using System.ComponentModel.Design;
using System.Linq;
using System.Data;


namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public partial class SuppressEdges
    {
        /// <summary>
        /// This script command will suppress the selected edges.
        /// </summary>
        /// <param name="selection" type="ISelection" selectionType="Edge" default="selection(ScriptSelection)">
        /// Select one or more edges
        /// </param>
        /// <param name="options" type="SuppressEdgesOptions">
        /// Specifies the optional settings for suppression
        /// </param>
        /// <param name="info" type="ICommandInfo" default="None">
        /// Specify command info used to collect command actions
        /// </param>
        /// <returns type="SuppressEdgesResult">
        /// Returns the result of the SuppressEdges command
        /// </returns>

        [SelectionValidation("SuppressEdges", "selection", "ScriptSelection", "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        static public SuppressEdgesResult Execute(ISelection selection, SuppressEdgesOptions options, ICommandInfo info=null)
        {
            // items is built but not passed on; the command receives selection points built below.
            var items = SelectionMethods.GetEvaluations(selection).ToList();
            OblaLio.Commands.Script.ICommandInfo commandInfo = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            // The selection is evaluated again here and wrapped as selection points with a null
            // second argument, because the suppress initializer takes selection points rather than
            // evaluations.
            OblaLio.UserInterface.SelectionPoint[] evals = OblaLio.UserInterface.SelectionPoint.CreateCollection(SelectionMethods.GetEvaluations(selection), null).Cast<OblaLio.UserInterface.SelectionPoint>().ToArray();

	        // options must not be null; IsUnSuppress is cast to bool, so true reverses suppression
	        // and false suppresses the edges.
	        OblaLio.Commands.AmiSuppressEdgesCommandInitializer initializer = new OblaLio.Commands.AmiSuppressEdgesCommandInitializer(InteractionWindow.ActiveWindow,
		        evals, (bool)(options.IsUnSuppress), commandInfo);
	        bool resultBool = initializer.Execute();
            return new SuppressEdgesResult(resultBool, commandInfo);

		}


    }
}
