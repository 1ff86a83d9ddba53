/*
 * Script entry point for a constant-radius round on selected edges. The main overload filters the
 * selection through its own SelectionValidation attributes and maps the options' three maintain
 * flags into ModificationOptions. It then configures a ConstantFilletCommandInitializer and sets
 * the radius through Update before calling Execute. The second overload supplies default
 * ConstantRoundOptions.
 */
using System.Linq;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using System.Reflection;
using System.Collections.Generic;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V18.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	[ScriptGeneratorType(typeof (ConstantFilletCommandInitializer))]
	public class ConstantRound
	{
		private ConstantRound()
		{
		}

		[SelectionValidation("ConstantRound", "selection", "Select Edges to round", SelectionType.Edge, 0, ValidationComparer.OneOrMore, "The ConstantRound command must include an Edge selection")]
		public static ConstantRoundResult Execute(OblaLio.Api.V18.Scripting.Selection.ISelection selection, double radius, ConstantRoundOptions options, ICommandInfo info = null)
		{
			List<SelectionValidationAttribute> attributes =
				MethodBase.GetCurrentMethod().GetCustomAttributes(typeof (SelectionValidationAttribute)).Cast
					<SelectionValidationAttribute>().ToList(); 
			// A radius of -1.0, 0.0, or one within length tolerance of zero returns success with a
			// null info, and nothing is executed.
			if ((radius <= 0.0) || Accuracy.EqualLengths(radius, 0.0))
				return new ConstantRoundResult(true, null);
			// The fourth ModificationOptions argument is always true here. A null options object
			// throws when its flags are read.
			var roundingOptions = new OblaLio.ModificationOptions(options.MaintainMirrorRelationships,
				options.MaintainConnectivity, options.MaintainOffsetRelationships, true);
			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			List<SelectionPoint> selectedEvals = SelectionValidation.SelectionValid(attributes, selection).Select(eval => new SelectionPoint(eval)).ToList();
			var cr = new ConstantFilletCommandInitializer(InteractionWindow.ActiveWindow, selectedEvals, roundingOptions, false, info);
				// The radius is applied through Update after construction and before Execute.
				cr.Update(radius);

			return new ConstantRoundResult(cr.Execute(), info);
		}

		public static ConstantRoundResult Execute( OblaLio.Api.V18.Scripting.Selection.ISelection selectObject, double roundRadius,  OblaLio.Commands.Script.ICommandInfo info = null)
		{
			// Forwards with freshly constructed default options.
			return Execute(selectObject, roundRadius, new ConstantRoundOptions(), info);
		}
	}
}
