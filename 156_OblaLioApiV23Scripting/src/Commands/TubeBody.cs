// ReSharper disable All

namespace OblaLio.Api.V23.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	using System;
	using System.Linq;
	using System.Drawing.Drawing2D;
	using OblaLio;
	using OblaLio.Api.V23;
	using OblaLio.Api.V23.Scripting.Commands;
	using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
	using OblaLio.Api.V23.Scripting.Commands.CommandResults;
	using OblaLio.Api.V23.Scripting.Helpers;
	using OblaLio.Api.V23.Scripting.Selection;
	using OblaLio.Commands;
	using OblaLio.Commands.Script;
	using OblaLio.Scripting;
	using OblaLio.UserInterface;
	using ExtrudeType = OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType;

	/// <summary>
	/// Creates a tube body usingsurface/ curves/ edges creating the path and a given radius.
	/// </summary>
	public class TubeBody
	{
        /// <summary>
        /// Private constructor: only the static Create is exposed.
        /// </summary>
        private TubeBody() { }

        /// <summary>
        /// Creates a tube body usingsurface/ curves/ edges creating the path and a given radius.
        /// </summary>
        /// <param name="selection">Selection(Surface/edge/curve(s)) with curves serving as stacked path curves.</param>
        /// <param name="radius">Radius.</param>
        /// <param name="extrudeMode">Optional: Defines how the result of the extrusion interacts with any existing geometry.
        /// DEFAULT = ExtrudeType.Add.</param>
        /// <param name="info">Optional: interface for accessing internal script information from the UI.</param>
        /// <returns>TubeBodyResult</returns>
        [SelectionValidationAttribute2("TubeBody", "Selection", OblaLio.Scripting.SelectionType.All, default(int), default(OblaLio.Scripting.ValidationComparer), "ScriptSelection", default(string), "ScriptSelectionError")]
        [ValueParameter("radius", ScriptValueType.Length, -Double.MaxValue, Double.MaxValue, true, "ScriptRadius", default(string))]
        [LocalizedParameter("extrudeMode", "ScriptExtrudeMode", null)]
        public static TubeBodyResult Create(ISelection selection, double radius, ExtrudeType extrudeMode = ExtrudeType.Add, ICommandInfo info = null)
        {
            // The script enum is converted by name, so the two enum types must keep matching
            // member names.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo; OblaLio.Commands.ExtrudeType extrudeMode2 = (OblaLio.Commands.ExtrudeType)System.Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), extrudeMode.ToString());
			// evalSelection is not used. The selection is evaluated again when the initializer is
			// built.
			var evalSelection = SelectionMethods.GetEvaluations(selection);
		// Any selection type passes validation. The evaluated items serve as the tube path.
		var commandInitializer = new CreateTubeCommandCommandInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, SelectionMethods.GetEvaluations(selection), extrudeMode2, radius, info, true)
			{
			};

			// The Boolean from Execute is passed to the result as it is.
			bool issues = commandInitializer.Execute();
			return new TubeBodyResult(issues, info);
        }
	}
}
