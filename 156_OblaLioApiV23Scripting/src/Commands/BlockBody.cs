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
	using OblaLio.Commands.Script;
	using OblaLio.Geometry;
	using OblaLio.Scripting;
	using OblaLio.UserInterface;
	using Accuracy = OblaLio.Geometry.Accuracy;

	/// <summary>
	/// Creates a cube between the two points provided. The coordinates supplied can be used to modify the box in any axis, with the exception the points supplied cannot have the same x, y, or z coordinate. This would constitute a flat region which is not supported at this time. If creating a virtual body, the cube is only for visual representation. The virtual region created must have a non-zero volume, or the command will fail.
	/// </summary>
	public class BlockBody
	{
        private BlockBody() { }

        /// <summary>
        /// Creates a cube between the two points provided. The coordinates supplied can be used to modify the box in any axis, with the exception the points supplied cannot have the same x, y, or z coordinate. This would constitute a flat region which is not supported at this time. If creating a virtual body, the cube is only for visual representation. The virtual region created must have a non-zero volume, or the command will fail.
        /// </summary>
        /// <param name="startPoint">Start Point.</param>
        /// <param name="endPoint">End Point.</param>
        /// <param name="extrudeMode">Optional: Defines how the result of the extrusion interacts with any existing geometry.
        /// DEFAULT = ExtrudeType.Add.</param>
        /// <param name="info">Optional: interface for accessing internal script information from the UI.</param>
        /// <returns>BlockBodyResult</returns>
        /// <exception cref="System.ArgumentException">
        /// Point coordinates must be unique.
        /// </exception>
        [LocalizedParameter("startPoint", "ScriptStartPoint", null)]
        [LocalizedParameter("endPoint", "ScriptEndPoint", null)]
        [LocalizedParameter("extrudeMode", "ScriptExtrudeMode", null)]
        public static BlockBodyResult Create(Point startPoint, Point endPoint, ExtrudeType extrudeMode = ExtrudeType.Add, ICommandInfo info = null)
        {
            // Equal X, Y or Z would give a box with no thickness. Equality is tested with
            // Accuracy's tolerance, so values that differ only by a tiny amount also count as
            // equal.
            if (Accuracy.EqualDoubles(startPoint.X, endPoint.X) || Accuracy.EqualDoubles(startPoint.Y, endPoint.Y) || Accuracy.EqualDoubles(startPoint.Z, endPoint.Z))
            {
                throw new System.ArgumentException("Point coordinates must be unique.");
            }
            // The script enum is converted by name, so every script ExtrudeType member needs a
            // command enum member with the same name.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo; OblaLio.Commands.ExtrudeType extrudeMode2 = (OblaLio.Commands.ExtrudeType)System.Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), extrudeMode.ToString());
			// startPoint is passed in the center-point slot and endPoint in the start-point slot,
			// and the box is drawn from these two corners.
			new OblaLio.Commands.DrawBoxInitializer(InteractionWindow.ActiveWindow, InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(), Point.Unwrap("centerPoint3d", startPoint), Point.Unwrap("startPoint3d", endPoint), extrudeMode2, info, true).Execute();
			// Success is judged by whether the command created or modified anything, not by a
			// return value from Execute.
			if (info?.Created?.Count > 0 || info?.Modified?.Count > 0)
			{
				// The view changes to solid mode only after a successful box.
				ViewHelper.SetViewMode(InteractionMode.Solid, null);
				return new BlockBodyResult(true, info);
			}
			return new BlockBodyResult(false, null);
        }
	}
}
