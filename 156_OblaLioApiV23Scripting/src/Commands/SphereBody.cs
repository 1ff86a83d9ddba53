// ReSharper disable All

namespace OblaLio.Api.V23.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using OblaLio.Api.V23;
	using OblaLio.Api.V23.Geometry;
	using OblaLio.Api.V23.Scripting;
	using OblaLio.Api.V23.Scripting.Commands;
	using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
	using OblaLio.Api.V23.Scripting.Commands.CommandResults;
	using OblaLio.Api.V23.Scripting.Helpers;
	using OblaLio.Api.V23.Scripting.Internal;
	using OblaLio.Api.V23.Scripting.Selection;
	using OblaLio.Commands;
	using OblaLio.Commands.Script;
	using OblaLio.Scripting;
	using OblaLio.UserInterface;
	using ExtrudeType = OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType;

	/// <summary>
	/// Will create a spherical body with the center point and an additional point at the start of the sphere. The difference between the start point and the end point provided by the user will be the diameter of the sphere.
	/// </summary>
	public class SphereBody
	{
        /// <summary>
        /// Private constructor: only the static Create is exposed.
        /// </summary>
        private SphereBody() { }

        /// <summary>
        /// Will create a spherical body with the center point and an additional point at the start of the sphere. The difference between the start point and the end point provided by the user will be the diameter of the sphere.
        /// </summary>
        /// <param name="centerpoint">Center point.</param>
        /// <param name="endPoint">End point.</param>
        /// <param name="extrudeMode">Optional: Defines how the result of the extrusion interacts with any existing geometry.
        /// DEFAULT = ExtrudeType.Add.</param>
        /// <param name="info">Optional: interface for accessing internal script information from the UI.</param>
        /// <returns>SphereResult</returns>
        [LocalizedParameter("centerPoint", "ScriptCenterPoint", null)]
        [LocalizedParameter("endPoint", "ScriptEndPoint", null)]
        [LocalizedParameter("extrudeMode", "ScriptExtrudeMode", null)]
        public static SphereResult Create(Point centerpoint, Point endPoint, ExtrudeType extrudeMode = ExtrudeType.Add, ICommandInfo info = null)
        {
            // The center is passed as the center point and endPoint as the start point of the
            // sphere.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo; new SketchSphereCommandInitializer((OblaLio.Commands.ExtrudeType)System.Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), extrudeMode.ToString()), Point.Unwrap("centerPoint3d", centerpoint), Point.Unwrap("startPoint3d", endPoint), true, true, info).Execute();
            // Success means something was created or modified. On failure the info is still
            // returned, unlike BlockBody, which returns null.
            if (info.Created.Count > 0 || info.Modified.Count > 0)
            {
                return new SphereResult(true, info);
            }
            return new SphereResult(false, info);
        }

        /// <summary>
        /// Will create a spherical body with the center point and an additional point at the start of the sphere. The difference between the start point and the end point provided by the user will be the diameter of the sphere.
        /// </summary>
        /// <param name="centerpoint">Center point.</param>
        /// <param name="radius">Radius.</param>
        /// <param name="extrudeMode">Optional: Defines how the result of the extrusion interacts with any existing geometry.
        /// DEFAULT = ExtrudeType.Add.</param>
        /// <param name="info">Optional: interface for accessing internal script information from the UI.</param>
        /// <returns>SphereResult</returns>
        public static SphereResult Create(Point centerpoint, double radius, ExtrudeType extrudeMode = ExtrudeType.Add, ICommandInfo info = null)
        {
            // The end point is placed radius units along +X from the center. For center (1,0,0)
            // and radius 2, that point is (3,0,0).
            Point endpoint = Point.Create(centerpoint.X + radius, centerpoint.Y, centerpoint.Z);
            return SphereBody.Create(centerpoint, endpoint, extrudeMode, info);
        }
	}
}
