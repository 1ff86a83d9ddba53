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
    public partial class SolidifyBlocking
    {
        /// <summary>
        /// These script commands alter the dimension of blocking objects.
        /// </summary>
        /// <param name="blockingSelection" type="ISelection" selectionType="BlockingItem" default="selection(ScriptSelection">
        /// Select the faces blocks of 2D Senario to Solidify
        /// </param>
        /// <param name="info" type="ICommandInfo" default="None">
        /// Specify command info used to collect command actions
        /// </param>
        /// <returns type="SolidifyBlockingResult">
        /// Returns the result of the SolidifyBlocking command
        /// </returns>

        [SelectionValidation("SolidifyBlocking", "blockingSelection", "ScriptSelection", "ScriptSelectionError")]
        static public SolidifyBlockingResult Execute(ISelection blockingSelection, ICommandInfo info=null)
        {
            // Only the first blocking object in the selection is converted; First throws if the
            // selection holds no blocking object, and any further blocking objects are ignored.
            var items = SelectionMethods.GetEvaluations(blockingSelection).OfType<OblaLio.IBlocking>().First();
			OblaLio.Commands.Script.ICommandInfo commandInfo = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            // Solidifying converts 2D blocking to 3D.
            OblaLio.Commands.Convert2DTo3DCommandInitializer initializer = new OblaLio.Commands.Convert2DTo3DCommandInitializer(InteractionWindow.ActiveWindow, items, commandInfo);
            bool resultBool = initializer.Execute();
            return new SolidifyBlockingResult(resultBool, commandInfo);
        }


    }
}
