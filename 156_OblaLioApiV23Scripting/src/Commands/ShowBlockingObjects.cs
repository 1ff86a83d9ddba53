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


namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public partial class ShowBlockingObjects
    {
        /// <summary>
        /// This script command toggles the visibility of blocking objects.
        /// </summary>
        /// <param name="selection" type="ISelection" selectionType="BlockingItem" default="selection(ScriptSelection">
        /// Select the blocking objects to toggle the visibility of
        /// </param>
        /// <param name="show" type="bool">
        /// True to show, false to hide.
        /// </param>
        /// <param name="info" type="ICommandInfo" default="None">
        /// Specify command info used to collect command actions
        /// </param>
        /// <returns type="ShowBlockingObjectsResult">
        /// Returns the result of the ShowBlockingObjects command
        /// </returns>

        [SelectionValidation("ShowBlockingObjects", "selection", "ScriptSelection", "ScriptSelectionError")]
        [LocalizedParameter("show", "ScriptShow")]
        static public ShowBlockingObjectsResult Execute(ISelection selection, bool show, ICommandInfo info=null)
        {
            // Every evaluation in the selection is passed on without filtering to blocking
            // objects, so the initializer decides what it can show or hide.
            var items = SelectionMethods.GetEvaluations(selection).ToList();
			OblaLio.Commands.Script.ICommandInfo commandInfo = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            // The same command handles both directions: show true makes the objects visible, false
            // hides them.
            OblaLio.Commands.ShowBlockingObjectsCommandInitializer initializer = new OblaLio.Commands.ShowBlockingObjectsCommandInitializer(InteractionWindow.ActiveWindow, items, show, commandInfo);
            bool resultBool = initializer.Execute();
            return new ShowBlockingObjectsResult(resultBool, commandInfo);
        }


    }
}
