using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
	/// <summary>
	/// The Fix Inexact Edges tool repairs coincident edges on your model like adjacent faces that have a small spacing between them.
	/// </summary>
	public class FixInexactEdges : FixCommand
	{
		/// <summary>
		/// Finds problem areas and executes their repair.
		/// </summary>
		/// <param name="selectObject">The Selection containing a model to find and fix the problems with.</param>
		/// <param name="commandInfo">The object allowing changes to non-obligatory parameters of the command, such as Silent, Purge.</param>
		/// <returns>The CommandResult that shows if command was successfully executed.</returns>
		[SelectionValidationAttribute2("FixInexactEdges", "selectObject", SelectionType.All, 0, ValidationComparer.EquivalentTo, "ScriptSelection", null, "ScriptSelectionError")]
		public static CommandResult FindAndFix([Localizable(false)] ISelection selectObject, ICommandInfo commandInfo = null)
		{
			// Problem areas must be found before Fix runs, because Fix only acts on the areas
			// already collected in ProblemAreas.
			FixInexactEdges fixIE = new FixInexactEdges(selectObject);
			fixIE.FindProblemAreas();
			return fixIE.Fix(commandInfo);
		}

		/// <summary>
		/// Finds problem areas and executes their repair in visible models.
		/// </summary>
		/// <param name="commandInfo">The object allowing changes to non-obligatory parameters of the command, such as Silent, Purge.</param>
		/// <returns>The CommandResult that shows if command was successfully executed.</returns>
		/// <seealso cref="FixInexactEdges.FindAndFix(ISelection, ICommandInfo)">Find and Fix Inexact Edges</seealso>
		public static CommandResult FindAndFix(ICommandInfo commandInfo = null)
		{
			// With no selection given, the search covers every body visible in the active window's
			// context.
			FixInexactEdges fixIE = new FixInexactEdges(Selection.Selection.Create(Window.ActiveWindow.ActiveContext.VisibleBodies));
			fixIE.FindProblemAreas();
			return fixIE.Fix(commandInfo);
		}

		/// <summary>
		/// Creates the FixInexactEdges controller.
		/// </summary>
		/// <param name="selectObject">The Selection containing a model to find and fix the problems with.</param>
		public FixInexactEdges(ISelection selectObject)
			: base(selectObject, null)
		{
		}

		/// <summary>
		/// Creates the FixInexactEdges controller.
		/// </summary>
		public FixInexactEdges()
			: base(null)
		{
		}

		/// <summary>
		/// Finds problem areas.
		/// </summary>
		/// <returns>The list of the  ProblemArea.</returns>
		public override IList<ProblemArea> FindProblemAreas()
		{
			// Edges are judged against a 15 degree angle, converted here so FindImprovableEdges
			// receives the value in radians.
			double angle = AngleHelper.ToRadians(15);

			foreach (INominalBody body in BodyList)
			{
				foreach (INominalBody mergingbody in new[] { body })
				{
					foreach (INominalEdge nominalEdge in FindFixHelper.FindImprovableEdges(mergingbody, angle, null))
					{
						// Create DocObject
						List<IDocObject> docObjects = new List<IDocObject> { DocObjectHelper.CreateWrapper(nominalEdge) };
						ProblemAreas.Add(new ProblemArea(docObjects));
					}

					// Tolerant vertices are searched only when the modeler is Parasolid; with any
					// other modeler only edges are reported.
					if (DefaultModeler.IsParasolid)
					{
						foreach (var edgePointInfo in FindFixHelper.FindTolerantVertices(mergingbody, null))
						{
							// Create DocObject
							List<IDocObject> docObjects = new List<IDocObject> { DocObjectHelper.CreateWrapper(edgePointInfo) };
							ProblemAreas.Add(new ProblemArea(docObjects));
						}
					}
				}
			}
			return ProblemAreas;
		}

		/// <summary>
		/// Executes repair of problem areas.
		/// </summary>
		/// <param name="commandInfo">The object allowing changes to non-obligatory parameters of the command, such as Silent, Purge.</param>
		/// <returns>The CommandResult that shows if command was successfully executed.</returns>
		public override CommandResult Fix(ICommandInfo commandInfo = null)
		{
			List<FixTolerantEdgesCommand> fixCommands = new List<FixTolerantEdgesCommand>();

			foreach (ProblemArea problemArea in ProblemAreas)
			{
				// Excluded areas produce no command, which is how exclusion limits what gets
				// repaired.
				if (!problemArea.Excluded)
				{
					// Wrappers are removed so the underlying geometry can be handed to the repair
					// command as selection points.
					List<SelectionPoint> docObjects = problemArea.DocObjects.Select(item => new SelectionPoint(DocObjectHelper.RemoveWrapper(item) as IEvaluation)).ToList();
					fixCommands.Add(new FixTolerantEdgesCommand(InteractionWindow.ActiveWindow, docObjects));
				}
			}

			// With nothing left to repair, the command reports success without starting the
			// initializer.
			if (fixCommands.Count == 0)
				return new CommandResult(true);

			// The initializer gets an empty selection list; the commands it runs are supplied
			// afterwards through SetCommand.
			FixAllTolerantEdgesCommandInitializer fixInitializer = new FixAllTolerantEdgesCommandInitializer(InteractionWindow.ActiveWindow, new List<ICollection<SelectionPoint>>(), false, commandInfo);
			fixInitializer.SetCommand(fixCommands);
			return new CommandResult(fixInitializer.Execute());
		}

		/// <summary>
		/// Executes repair of inexact edges near your selection.
		/// </summary>
		/// <param name="selectObject">The Selection containing a model to find and fix the problems with.</param>
		/// <param name="commandInfo">The object allowing changes to non-obligatory parameters of the command, such as Silent, Purge.</param>
		/// <returns>The CommandResult that shows if command was successfully executed.</returns>
		[SelectionValidationAttribute2("FixInexactEdges", "selectObject", SelectionType.ModelEdges, 0, ValidationComparer.EquivalentTo, "ScriptSelection", null, "ScriptEdgeSelectionError")]
		public static CommandResult FixSpecific([Localizable(false)] ISelection selectObject, ICommandInfo commandInfo = null)
		{
			// The validation rules are read from the attribute on this method, so its selection
			// type decides what is accepted; each validated object becomes one selection point.
			ICollection<IEvaluation> docObjects = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selectObject, null);
			return new CommandResult(new FixTolerantEdgesCommandInitializer(InteractionWindow.ActiveWindow, docObjects.Select(eval => new SelectionPoint(eval)).ToList(), commandInfo).Execute());
		}
	}
}
