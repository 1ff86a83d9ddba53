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
    public partial class SelectAssociatedGeometry
    {
        /// <summary>
        /// This script command will select associated design geometry for given blocks.
        /// </summary>
        /// <param name="blocksSelection" type="ISelection" selectionType="BlockingItem" default="selection(ScriptSelection)">
        /// The blocks selection
        /// </param>
        /// <param name="info" type="ICommandInfo" default="None">
        /// Specify command info used to collect command actions
        /// </param>
        /// <returns type="SelectAssociatedGeometryResult">
        /// Returns the result of the SelectAssociatedGeometry command
        /// </returns>

        [SelectionValidation("SelectAssociatedGeometry", "blocksSelection", "ScriptSelection", "ScriptSelectionError")]
        static public SelectAssociatedGeometryResult Execute(ISelection blocksSelection, ICommandInfo info=null)
        {
            // Selected evaluations are passed unfiltered, and the initializer picks the design
            // geometry linked to them.
            var items = SelectionMethods.GetEvaluations(blocksSelection).ToList();
            OblaLio.Commands.Script.ICommandInfo commandInfo = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            // The result boolean only reports whether the command ran; the associated geometry is
            // selected in the active window.
            OblaLio.Commands.SelectAssociatedGeometryCommandInitializer initializer = new OblaLio.Commands.SelectAssociatedGeometryCommandInitializer(InteractionWindow.ActiveWindow, items, commandInfo);
	        bool resultBool = initializer.Execute();
            return new SelectAssociatedGeometryResult(resultBool, commandInfo);
		}


    }
}
