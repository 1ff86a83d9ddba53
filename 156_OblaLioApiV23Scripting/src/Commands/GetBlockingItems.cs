using OblaLio.Commands.Script;
using System;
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
    public partial class GetBlockingItems
    {
        /// <summary>
        /// This script command searches for blocking items which match the type requested.
		///  Searching is restricted to the box defined by start and end points!
        /// </summary>
        /// <param name="blockingSelection" type="ISelection" selectionType="BlockingItem" default="selection([]) ScriptBlockingSelection">
        ///is used to define Blocking region where to search
        /// </param>
        /// <param name="type" type="BlockingType">
        /// Specify the Type for Blocking Search
        /// </param>
        /// <param name="start" type="Point">
        /// Specify the Start Point
        /// </param>
        /// <param name="end" type="Point">
        /// Specify the End Point
        /// </param>
        /// <param name="info" type="ICommandInfo" default="None">
        /// Specify command info used to collect command actions
        /// </param>
        /// <returns type="GetBlockingItemsResult">
        /// Returns the result of the GetBlockingItems command
        /// </returns>

        [SelectionValidation("GetBlockingItems", "blockingSelection", "ScriptBlockingSelection", "ScriptSelectionError")]
        [LocalizedParameter("type", "ScriptType")]
        [LocalizedParameter("start", "ScriptStart")]
        [LocalizedParameter("end", "ScriptEnd")]
        static public GetBlockingItemsResult Execute(ISelection blockingSelection, BlockingType type, Point start, Point end, ICommandInfo info=null)
        {
            // Evaluations that are not blocking objects are dropped here, so a selection holding
            // only design geometry yields an empty list rather than an error.
            var items = SelectionMethods.GetEvaluations(blockingSelection).OfType<OblaLio.IBlocking>().ToList();
			// A caller-supplied info collects this command's actions; without one a temporary info
			// from the session's script object manager is used, so the result always carries some
			// command info when the cast succeeds.
			OblaLio.Commands.Script.ICommandInfo commandInfo = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
			// Both corners are unwrapped to kernel points before the search box is built; the
			// parameter names are passed so an unwrap failure can report which argument was wrong.
			Point3D start3d = Point.Unwrap("start", start);
			Point3D end3d = Point.Unwrap("end", end);

	        // The search box comes from the two corner points, and the search is scoped to the
	        // blocking objects found in the selection.
	        OblaLio.Commands.GetBlockingItemsCommandInitializer initializer = new OblaLio.Commands.GetBlockingItemsCommandInitializer(InteractionWindow.ActiveWindow, items, type, start3d, end3d, commandInfo);
	        // The initializer fills its Blocks, Faces, Edges and Vertices collections during
	        // Execute, so they must only be read after this call.
	        bool resultBool = initializer.Execute();
			// Each found category is recorded as created on the command info so the script result
			// exposes the matches; empty categories are skipped, and the null check guards against
			// a failed cast of the temporary info.
			if((initializer.Blocks.Any() && commandInfo is not null)) {commandInfo.AddToCreated(initializer.Blocks.Cast<IEvaluation>().ToList());}
			if((initializer.Faces.Any() && commandInfo is not null)) {commandInfo.AddToCreated(initializer.Faces.Cast<IEvaluation>().ToList());}
			if((initializer.Edges.Any() && commandInfo is not null)) {commandInfo.AddToCreated(initializer.Edges.Cast<IEvaluation>().ToList());}
			if((initializer.Vertices.Any() && commandInfo is not null)) {commandInfo.AddToCreated(initializer.Vertices.Cast<IEvaluation>().ToList());}
			
			// The boolean only reports whether the command ran; the found items themselves travel
			// through the command info.
			return new GetBlockingItemsResult(resultBool, commandInfo);
        }

        /// <summary>
        /// This script command searches for blocking items which match the type requested.
		///  Searching is restricted to the box defined by start and end points!
        /// </summary>
        /// <param name="type" type="BlockingType">
        /// Specify the Type for Blocking Search
        /// </param>
        /// <param name="start" type="Point">
        /// Specify the Start Point
        /// </param>
        /// <param name="end" type="Point">
        /// Specify the End Point
        /// </param>
        /// <param name="info" type="ICommandInfo" default="None">
        /// Specify command info used to collect command actions
        /// </param>
        /// <returns type="GetBlockingItemsResult">
        /// Returns the result of the GetBlockingItems command
        /// </returns>

        static public GetBlockingItemsResult Execute(BlockingType type, Point start, Point end, ICommandInfo info=null)
        {
			// Same info fallback as the scoped overload above.
			OblaLio.Commands.Script.ICommandInfo commandInfo = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
			Point3D start3d = Point.Unwrap("start", start);
			Point3D end3d = Point.Unwrap("end", end);

	        // This overload passes no blocking list, so the search is not restricted to a
	        // selection, only to the box between the two points.
	        OblaLio.Commands.GetBlockingItemsCommandInitializer initializer = new OblaLio.Commands.GetBlockingItemsCommandInitializer(InteractionWindow.ActiveWindow, type, start3d, end3d, commandInfo);
	        bool resultBool = initializer.Execute();
			// Found items are recorded per category in the same order as the scoped overload:
			// blocks, faces, edges, vertices.
			if((initializer.Blocks.Any() && commandInfo is not null)) {commandInfo.AddToCreated(initializer.Blocks.Cast<IEvaluation>().ToList());}
			if((initializer.Faces.Any() && commandInfo is not null)) {commandInfo.AddToCreated(initializer.Faces.Cast<IEvaluation>().ToList());}
			if((initializer.Edges.Any() && commandInfo is not null)) {commandInfo.AddToCreated(initializer.Edges.Cast<IEvaluation>().ToList());}
			if((initializer.Vertices.Any() && commandInfo is not null)) {commandInfo.AddToCreated(initializer.Vertices.Cast<IEvaluation>().ToList());}
			
			return new GetBlockingItemsResult(resultBool, commandInfo);
        }


    }
}
