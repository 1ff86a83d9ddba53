/*
 * Finds the groups of edges that can be merged on each body and merges them. FindAndFix creates a
 * command for a selection, or for every visible body when no selection is given, and then runs the
 * find and fix steps in that order. FindProblemAreas turns each group of edges into a ProblemArea
 * of wrapped doc objects. Fix then unwraps every area that is not excluded and merges them all in
 * one batch. FixSpecific skips problem areas: it checks the selection directly and merges those
 * edges.
 */
#nullable disable
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Api.V23.Scripting.Selection;
using System.Collections.Generic;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using System.Linq;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using System.Reflection;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
	public class FixExtraEdges : FixCommand
	{
		[SelectionValidationAttribute2("FixExtraEdges", "selectObject", SelectionType.Any, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptSelectionError")]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult FindAndFix(global::OblaLio.Api.V23.Scripting.Selection.ISelection selectObject, global::OblaLio.Commands.Script.ICommandInfo commandInfo = null)
		{
			// Fix only reads ProblemAreas, so the find step must run first; without it Fix finds
			// nothing and returns a plain success result.
			FixExtraEdges fixExtraEdges = new FixExtraEdges(selectObject);
			fixExtraEdges.FindProblemAreas();
			return fixExtraEdges.Fix(commandInfo);
		}

		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult FindAndFix(global::OblaLio.Commands.Script.ICommandInfo commandInfo = null)
		{
			// This overload takes the bodies visible in the active window's context, not a user
			// selection.
			global::OblaLio.Api.V23.Scripting.Selection.ISelection selection = global::OblaLio.Api.V23.Scripting.Selection.Selection.Create(Window.ActiveWindow.ActiveContext.VisibleBodies);
			FixExtraEdges fixExtraEdges = new FixExtraEdges(selection);
			fixExtraEdges.FindProblemAreas();
			return fixExtraEdges.Fix(commandInfo);
		}

		public FixExtraEdges(global::OblaLio.Api.V23.Scripting.Selection.ISelection selectObject)
			: base(selectObject, null)
		{
		}

		public FixExtraEdges()
			: base(null)
		{
		}

		public override IList<ProblemArea> FindProblemAreas()
		{
			// Each group returned by the helper for a body becomes its own ProblemArea, so one
			// body can add several areas.
			foreach (global::OblaLio.INominalBody bodyList in base.BodyList)
			{
				foreach (global::System.Collections.Generic.ICollection<global::OblaLio.INominalEdge> mergeableEdge in global::OblaLio.RemoveMergeableEdgesHelper.GetMergeableEdges(bodyList))
				{
					global::System.Collections.Generic.List<IDocObject> list = new global::System.Collections.Generic.List<IDocObject>();
					foreach (global::OblaLio.INominalEdge item in mergeableEdge)
					{
						// Edges are stored wrapped as scripting doc objects; Fix reverses this
						// with RemoveWrapper before it builds selection points.
						list.Add(global::OblaLio.Api.V23.Scripting.DocObjectHelper.CreateWrapper(item));
					}
					ProblemAreas.Add(new global::OblaLio.Api.V23.Scripting.Commands.ProblemAreas.ProblemArea(list));
				}
			}
			return ProblemAreas;
		}

		public override global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult Fix(global::OblaLio.Commands.Script.ICommandInfo commandInfo = null)
		{
			global::System.Collections.Generic.List<FixMergeableEdgesCommand> list = new global::System.Collections.Generic.List<FixMergeableEdgesCommand>();
			foreach (ProblemArea problemArea in ProblemAreas)
			{
				// Areas marked Excluded are left out of the batch and their edges are not merged.
				if (problemArea.Excluded)
				{
					continue;
				}
				global::System.Collections.Generic.List<SelectionPoint> source = problemArea.DocObjects.Select(delegate (IDocObject edge)
				{
					// If the unwrapped object is not an INominalEdge, `as` gives null and the
					// selection point is built from null.
					global::OblaLio.INominalEdge iNominalEdge = global::OblaLio.Api.V23.Scripting.DocObjectHelper.RemoveWrapper(edge) as global::OblaLio.INominalEdge;
					return new global::OblaLio.UserInterface.SelectionPoint(iNominalEdge, null);
				}).ToList();
				// Each area becomes one merge command, so a body with three groups adds three
				// commands.
				list.Add(new FixMergeableEdgesCommand(InteractionWindow.ActiveWindow, source.ToList()));
			}
			// When every area is excluded or none were found, it returns success without running
			// anything.
			if (list.Count == 0)
			{
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(true);
			}
			// The initializer starts with an empty list of selection collections; the commands to
			// run are supplied afterwards by SetCommand.
			FixAllMergeableEdgesCommandInitializer fixAllMergeableEdgesCommandInitializer = new FixAllMergeableEdgesCommandInitializer(InteractionWindow.ActiveWindow, new global::System.Collections.Generic.List<global::System.Collections.Generic.ICollection<global::OblaLio.UserInterface.SelectionPoint>>(), false, commandInfo);
			fixAllMergeableEdgesCommandInitializer.SetCommand(list);
			return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(fixAllMergeableEdgesCommandInitializer.Execute());
		}

		[SelectionValidationAttribute2("FixExtraEdges", "selectObject", SelectionType.Edge, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptEdgeSelectionError")]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult FixSpecific(global::OblaLio.Api.V23.Scripting.Selection.ISelection selectObject, global::OblaLio.Commands.Script.ICommandInfo commandInfo = null)
		{
			// Reflection reads the SelectionValidationAttribute2 placed on this same method, and
			// the selection is checked against it; the select clause passes each attribute through
			// unchanged.
			global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> collection = global::OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid((from o in global::System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<global::OblaLio.Scripting.SelectionValidationAttribute2>()
				select o).ToList(), selectObject, null);
			// Each evaluation is cast to an edge, so an evaluation that is not an edge becomes a
			// null selection point, and all the points go to a single initializer.
			return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(new global::OblaLio.Commands.FixMergeableEdgesCommandInitializer(InteractionWindow.ActiveWindow, (from eval in collection
				select new global::OblaLio.UserInterface.SelectionPoint(eval as global::OblaLio.INominalEdge, null)).ToList(), commandInfo).Execute());
		}
	}
}
