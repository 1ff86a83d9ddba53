using System;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;

using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;

namespace OblaLio.Api.V23.Scripting.Commands
{
    [OblaLio.Commands.ScriptGeneratorType(typeof(OblaLio.Commands.ConstantFilletCommandInitializer))]
	public partial class ConstantRound
	{
        private ConstantRound()
        {
		}

		/// <summary>
		/// Creates a constant round fillet on the selected edges with the given options. A radius
		/// of zero or less does nothing and succeeds.
		/// </summary>
		[SelectionValidationAttribute2("ConstantRound", "selection", SelectionType.Edge, 0, ValidationComparer.GreaterThan, "ScriptSelection", null, "ScriptEdgeSelectionError")]
		public static ConstantRoundResult Execute(ISelection selection, double radius, ConstantRoundOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
		{
			var validations = System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2), false).Cast<SelectionValidationAttribute2>().ToList();
			if ((radius <= 0.0) || OblaLio.Geometry.Accuracy.EqualLengths(radius, 0.0))
				return new ConstantRoundResult(true, null);
			var roundingOptions = new OblaLio.ModificationOptions(options.MaintainMirrorRelationships,
				options.MaintainConnectivity, options.MaintainOffsetRelationships, true);
			info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
			var selectedEvals = Internal.SelectionValidation.SelectionValid(validations, selection).Select(eval => new OblaLio.UserInterface.SelectionPoint(eval)).ToList();
			var cr = new OblaLio.Commands.ConstantFilletCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, selectedEvals, roundingOptions, options.Copy, info);
			// The radius is given with Update before Execute; the constructor does not take it.
			cr.Update(radius);
			return new ConstantRoundResult(cr.Execute(), info);
		}

		/// <summary>
		/// Creates a constant round fillet.
		/// </summary>
		/// <param name="selectObject">The faces to round.</param>
        /// <param name="roundRadius">The radius of the round in standard units.</param>
		/// <param name="info">The command info.</param>
		/// <returns>The <see cref = "ConstantRoundResult">result.</see></returns>
		public static ConstantRoundResult Execute(ISelection selectObject, double roundRadius, OblaLio.Commands.Script.ICommandInfo info = null)
        {
			// Default options are used for the plain create call.
			return Execute(selectObject, roundRadius, new ConstantRoundOptions(), info);
        }

		/// <summary>
		/// Modifies the selected constant fillets' radius.
		/// </summary>
		/// <param name="selection">Faces belonging to filet faces.</param>
		/// <param name="radiusOffset">The offset for the fillet radii.</param>
		/// <param name="info">The command info.</param>
		/// <returns>The <see cref = "ConstantRoundResult">result.</see></returns>
        [SelectionValidationAttribute2("ConstantRound", "selection", SelectionType.Face, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptFaceSelectionError")]
		[ValueParameter("radiusOffset", ScriptValueType.Length, double.MinValue, double.MaxValue, false, "ScriptRadius", "ScriptRadiusHint")]
		[OblaLio.Commands.ScriptGeneratorMethodId(2)]
		public static ConstantRoundResult Modify(ISelection selection, double radiusOffset, OblaLio.Commands.Script.ICommandInfo info = null)
		{
            // Every selected item must be a face with a constant fillet radius, and all radii must
            // agree within length tolerance. Otherwise an ArgumentException is thrown.
            var evals = SelectionMethods.GetEvaluations(selection);
		    if (!evals.Any())
                throw new ArgumentException("No faces selected");

            if (evals.Any(p => !(p is OblaLio.INominalFace)))
                throw new ArgumentException("Selection must contain only constant fillet faces");

            double? radius = null;
		    foreach (var eval in evals)
		    {
                double rad;
                if (!OblaLio.Fillet3DHelper.GetFilletRadius(eval as OblaLio.INominalFace, out rad))
                    throw new ArgumentException("Selection must contain only constant fillet faces");

                // The first face sets the reference radius, and each later face must match it.
                if (radius == null)
                    radius = rad;
		        else if (!OblaLio.Geometry.Accuracy.LengthIsZero(radius.Value - rad))
                    throw new ArgumentException("Selection must contain only constant fillet faces");
		    }

            // The offset is added to the shared current radius: a radius of 2 with an offset of
            // 0.5 reapplies the round at 2.5. Reaching this line means at least one face was read,
            // so radius is not null here.
            return Execute(selection, radiusOffset + radius.Value, new ConstantRoundOptions(), info);
		}
	}
}
