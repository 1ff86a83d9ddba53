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
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
	/// <summary>
	/// The Simplify tool removes redundant data from your 3D model, e.g., removes faces from cylinders.
	/// </summary>
	public class FixSimplify : FixCommand
	{
		/// <summary>
		/// Finds problem areas and repairs them.
		/// </summary>
		/// <param name="selectObject">The Selection containing a model to find and fix the problems with.</param>
		/// <param name="commandInfo">The object allowing changes to non-obligatory parameters of the command, such as Silent, Purge.</param>
		/// <returns>The CommandResult that shows if command was successfully executed.</returns>
		[SelectionValidationAttribute2("FixSimplify", "selectObject", SelectionType.All, 0, ValidationComparer.EquivalentTo, "ScriptSelection", null, "ScriptSelectionError")]
		public static CommandResult FindAndFix([Localizable(false)] ISelection selectObject, ICommandInfo commandInfo = null)
		{
			// Problem areas must be found before Fix runs, because Fix only acts on the areas
			// already collected in ProblemAreas.
			FixSimplify fixSimplify = new FixSimplify(selectObject);
			fixSimplify.FindProblemAreas();
			return fixSimplify.Fix(commandInfo);
		}

		/// <summary>
		/// Finds problem areas and fixes them in visible models.
		/// </summary>
		/// <param name="commandInfo">The object allowing changes to non-obligatory parameters of the command, such as Silent, Purge.</param>
		/// <returns>The CommandResult that shows if command was successfully executed.</returns>
		/// <seealso cref="FixSimplify.FindAndFix(ISelection, ICommandInfo)">Simplify</seealso>
		public static CommandResult FindAndFix(ICommandInfo commandInfo = null)
		{
			// The parameterless constructor passes no selection, so the search scope is whatever
			// the base class uses when given null.
			FixSimplify fixSimplify = new FixSimplify();
			fixSimplify.FindProblemAreas();
			return fixSimplify.Fix(commandInfo);
		}

		/// <summary>
		/// Creates the FixSimplify tool.
		/// </summary>
		/// <param name="selectObject">The Selection containing a model to find and fix the problems with.</param>
		public FixSimplify(ISelection selectObject)
			: base(selectObject, null)
		{
		}

		/// <summary>
		/// Creates the FixSimplify tool.
		/// </summary>
		public FixSimplify()
			: base(null)
		{
		}

		/// <summary>
		/// Finds problem areas.
		/// </summary>
		/// <returns>The list of the ProblemArea.</returns>
		public override IList<ProblemArea> FindProblemAreas()
		{
			// Faces and sketch curves are searched separately, so a selection may yield faces,
			// curves, both or neither.
			if (BodyList.Any())
			{
				foreach (INominalBody body in BodyList)
				{
					// Every face the helper reports becomes its own problem area.
					foreach (INominalFace nominalFace in FaceSimplifyHelper.Simplify(body.Faces, true, null))
					{
						ProblemAreas.Add(new ProblemArea(new List<IDocObject> { DocObjectHelper.CreateWrapper(nominalFace) }));
					}
				}
			}

			if (CurveContainerList.Any())
			{
				foreach (ISketchCurveContainer curveContainer in CurveContainerList)
				{
					foreach (ISketchCurve sketchCurve in curveContainer.SketchCurves)
					{
						// Each curve is tested by itself, and a curve is listed only when
						// SimplifyCurves returns something for it.
						if (SketchHelper.SimplifyCurves(Walk.Over(sketchCurve)).Any())
							ProblemAreas.Add(new ProblemArea(new List<IDocObject> { DocObjectHelper.CreateWrapper(sketchCurve) }));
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
			IList<IList<ISketchCurve>> curveLists = new List<IList<ISketchCurve>>();
			IList<IList<INominalFace>> faceLists = new List<IList<INominalFace>>();
			List<IFixCommand> fixCommands = new List<IFixCommand>();

			foreach (ProblemArea problemArea in ProblemAreas)
			{
				if (!problemArea.Excluded)
				{
					List<ISketchCurve> curves = new List<ISketchCurve>();
					List<INominalFace> faces = new List<INominalFace>();

					foreach (IDocObject docObject in problemArea.DocObjects)
					{
						// Doc objects that are neither sketch curves nor faces are dropped
						// silently.
						if (WrapperHelper.RemoveWrapper(docObject) is ISketchCurve)
						{
							curves.Add(WrapperHelper.RemoveWrapper(docObject) as ISketchCurve);
						}
						else if (WrapperHelper.RemoveWrapper(docObject) is INominalFace)
						{
							faces.Add(WrapperHelper.RemoveWrapper(docObject) as INominalFace);
						}
					}
					// Only non-empty lists are collected here, but the area's command below still
					// receives both lists, empty or not.
					if (curves.Count() > 0)
						curveLists.Add(curves);
					if (faces.Count() > 0)
						faceLists.Add(faces);

					// One command is created per included area, even when both of its lists are
					// empty.
					FixSimplifyCommand fixCommand = new FixSimplifyCommand(InteractionWindow.ActiveWindow, curves, faces);
					fixCommands.Add(fixCommand);
				}
			}

			// There is no early exit here: the initializer runs even when every area was excluded
			// and the command list is empty.
			FixAllSimplifyCommandInitializer fixInitializer = new FixAllSimplifyCommandInitializer(InteractionWindow.ActiveWindow, null, null, false, false);
			fixInitializer.SetCommand(fixCommands);
			return new CommandResult(fixInitializer.Execute());
		}

		/// <summary>
		/// Executes repair of simple errors (like N-2 cylinders) near your selection.
		/// </summary>
		/// <param name="selectObject">The Selection containing a model to find and fix the problems with.</param>
		/// <param name="commandInfo">The object allowing changes to non-obligatory parameters of the command, such as Silent, Purge.</param>
		/// <returns>The CommandResult that shows if command was successfully executed.</returns>
		[SelectionValidationAttribute2("FixSimplify", "selectObject", SelectionType.Body | SelectionType.Curve, 0, ValidationComparer.EquivalentTo, "ScriptSelection", null, "Selection must contain a face or curves.")]
		public static CommandResult FixSpecific([Localizable(false)] ISelection selectObject, ICommandInfo commandInfo = null)
		{
			// The return value is not used; the call is made for its checks against this method's
			// attribute, which accepts bodies and curves.
			SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selectObject, "selectObject");

			// A single selection is handled as a one-item group.
			return FixGroup(new List<ISelection>(){ selectObject }, commandInfo);
		}

		/// <summary>
		/// Fix all problems in a specified group of problem areas.
		/// </summary>
		/// <param name="group">Find results to fix.</param>
		/// <param name="commandInfo">The object allowing changes to non-obligatory parameters of the command, such as Silent, Purge.</param>
		/// <returns>The CommandResult that shows if command was successfully executed.</returns>
		[LocalizedParameter("group", "ScriptGroup", null)]
		public static CommandResult FixGroup(ICollection<ISelection> group, ICommandInfo commandInfo = null)
		{
			// The search runs over the scope of the parameterless constructor, not over the group,
			// which only picks among the areas found.
			FixSimplify fix = new FixSimplify();
			foreach (ProblemArea problemArea in fix.FindProblemAreas())
			{
				// Everything is excluded first; running this loop after the include loop would
				// wipe out the includes.
				problemArea.Excluded = true; // exclude all found problem areas
			}
			foreach (ISelection selection in group)
			{
				// IncludeProblemArea can only match areas that FindProblemAreas has already
				// collected, so the search must come first.
				fix.IncludeProblemArea(selection); // include that was selected
			}
			return fix.Fix(commandInfo);
		}
	}
}
