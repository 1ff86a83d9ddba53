// ReSharper disable All

namespace OblaLio.Api.V23.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	using System;
	using System.Linq;
	using System.Drawing.Drawing2D;
	using OblaLio;
	using OblaLio.Api.V23;
	using OblaLio.Api.V23.Geometry;
	using OblaLio.Api.V23.Scripting.Commands;
	using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
	using OblaLio.Api.V23.Scripting.Commands.CommandResults;
	using OblaLio.Api.V23.Scripting.Helpers;
	using OblaLio.Api.V23.Scripting.Selection;
	using OblaLio.Commands;
	using OblaLio.Commands.Script;
	using OblaLio.Collections;
	using OblaLio.Scripting;
	using OblaLio.Modeler;
	using OblaLio.UserInterface;
	using ExtrudeType = OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType;

	/// <summary>
	/// Creates a cylindrical solid given a center point and a start and end point.
	/// </summary>
	public class CylinderBody
	{
        /// <summary>
        /// Private constructor: only the static Create is exposed.
        /// </summary>
        private CylinderBody() { }

        /// <summary>
        /// Creates a cylindrical solid given a center point and a start and end point.
        /// </summary>
        /// <param name="centerPoint">Center Point.</param>
        /// <param name="startPoint">Start Point.</param>
        /// <param name="endPoint">End Point.</param>
        /// <param name="extrudeMode">Optional: Defines how the result of the extrusion interacts with any existing geometry.
        /// DEFAULT = ExtrudeType.Add.</param>
        /// <param name="info">Optional: interface for accessing internal script information from the UI.</param>
        /// <returns>CylinderBodyResult</returns>
        [LocalizedParameter("centerPoint", "ScriptCenterPoint", null)]
        [LocalizedParameter("startPoint", "ScriptStartPoint", null)]
        [LocalizedParameter("endPoint", "ScriptEndPoint", null)]
        [LocalizedParameter("extrudeMode", "ScriptExtrudeMode", null)]
        public static CylinderBodyResult Create(Point centerPoint, Point startPoint, Point endPoint, ExtrudeType extrudeMode = ExtrudeType.Add, ICommandInfo info = null)
        {
            // A temporary info is created when none is given, so the result can list what was
            // created.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The conversion is by name and throws if the command enum has no member with the same
            // name.
            OblaLio.Commands.ExtrudeType extrudeMode2 = (OblaLio.Commands.ExtrudeType)System.Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), extrudeMode.ToString());
            // The three points are passed as center, start and end. The two "startPoint3d" strings
            // are labels only and do not change the values.
            var commandInitializer = new Sketch3PointCylinderCommandInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, extrudeMode2, Point.Unwrap("centerPoint3d", centerPoint), Point.Unwrap("startPoint3d", startPoint), Point.Unwrap("startPoint3d", endPoint), false, info, true)
			{
			};
			// The Boolean from Execute is passed to the result as it is, without any check of info
			// contents.
			bool issues = commandInitializer.Execute();
			return new CylinderBodyResult(issues, info);
        }
	}
}
