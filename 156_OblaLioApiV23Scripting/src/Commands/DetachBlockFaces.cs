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
    public partial class DetachBlockFaces
    {
        /// <summary>
        /// These script commands alter the dimension of blocking objects.
        /// </summary>
        /// <param name="blockingSelection" type="ISelection" selectionType="BlockingItem" default="selection([]) ScriptBlockingSelection">
        /// Select the faces blocks of 3D Scenario to Detach block faces
        /// </param>
        /// <param name="info" type="ICommandInfo" default="None">
        /// Specify command info used to collect command actions
        /// </param>
        /// <returns type="DetachBlockFacesResult">
        /// Returns the result of the DetachBlockFaces command
        /// </returns>

        [SelectionValidation("DetachBlockFaces", "blockingSelection", "ScriptBlockingSelection", "ScriptSelectionError")]
        static public DetachBlockFacesResult Execute(ISelection blockingSelection, ICommandInfo info=null)
        {
            // Only the first blocking object is used; First throws when the selection contains no
            // blocking object.
            var items = SelectionMethods.GetEvaluations(blockingSelection).OfType<OblaLio.IBlocking>().First();
			OblaLio.Commands.Script.ICommandInfo commandInfo = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            // Detaching block faces converts 3D blocking to 2D.
            OblaLio.Commands.Convert3DTo2DCommandInitializer initializer = new OblaLio.Commands.Convert3DTo2DCommandInitializer(InteractionWindow.ActiveWindow, items, commandInfo);
            bool resultBool = initializer.Execute();
            return new DetachBlockFacesResult(resultBool, commandInfo);
        }


    }
}
