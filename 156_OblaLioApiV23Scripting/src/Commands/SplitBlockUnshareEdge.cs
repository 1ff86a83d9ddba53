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
    public partial class SplitBlockUnshareEdge
    {
        /// <summary>
        /// This script command splits a block edge, unsharing it from the target block volumes.
        /// </summary>
        /// <param name="blockEdge" type="ISelection" selectionType="BlockingItem" default="selection([]) ScriptSelection">
        /// Select the Block Edge
        /// </param>
        /// <param name="targetVolumes" type="ISelection" selectionType="BlockingItem" default="selection([]) ScriptSecondarySelection">
        /// Select the target block volumes
        /// </param>
        /// <param name="info" type="ICommandInfo" default="None">
        /// Specify command info used to collect command actions
        /// </param>
        /// <returns type="SplitBlockUnshareEdgeResult">
        /// Returns the result of the SplitBlockUnshareEdge command
        /// </returns>

        [SelectionValidation("SplitBlockUnshareEdge", "blockEdge", "ScriptSelection", "ScriptSelectionError")]
        [SelectionValidation("SplitBlockUnshareEdge", "targetVolumes", "ScriptSecondarySelection", "ScriptSelectionError")]
        static public SplitBlockUnshareEdgeResult Execute(ISelection blockEdge, ISelection targetVolumes, ICommandInfo info=null)
        {
            // Only the first block edge is used, and FirstOrDefault yields null when the selection
            // holds no block edge; that null is passed straight to the initializer.
            var edge = SelectionMethods.GetEvaluations(blockEdge).OfType<OblaLio.IBlockEdge>().FirstOrDefault();
            // Target volumes are filtered to block volumes, so other blocking items in the
            // secondary selection are ignored.
            var volumes = SelectionMethods.GetEvaluations(targetVolumes).OfType<OblaLio.IBlockVolume>().ToList();
			OblaLio.Commands.Script.ICommandInfo commandInfo = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            // The edge is unshared from exactly the volumes in this list.
            OblaLio.Commands.SplitBlockUnshareEdgeCommandInitializer initializer = new OblaLio.Commands.SplitBlockUnshareEdgeCommandInitializer(InteractionWindow.ActiveWindow, edge, volumes, commandInfo);
            bool resultBool = initializer.Execute();
            return new SplitBlockUnshareEdgeResult(resultBool, commandInfo);
        }


    }
}
