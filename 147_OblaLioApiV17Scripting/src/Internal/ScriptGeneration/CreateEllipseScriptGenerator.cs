/*
 * Turns an initialized ellipse command into a script that rebuilds the ellipse in sketch
 * coordinates. The start vertex and both axis directions are projected onto the active window's
 * section plane to get UV values. These are written as origin, majorDir and minorDir variables,
 * and the axis magnitudes go straight into the SketchEllipse.Create call as lengths. The format
 * strings use the invariant culture, so their layout does not change with the user's locale.
 */
namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using global::OblaLio.Api.Scripting;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using OblaLio.UserInterface;

    /// <summary>
    /// Generates the script for a sketch ellipse.
    /// </summary>
    public class CreateEllipseScriptGenerator : ScriptGenerator<CreateEllipseCommandInitializer>
    {
        /// <summary>
        /// Generates the default script for the initialized command.
        /// </summary>
        /// <param name="initializer">The with which the command has been initialized</param>
        /// <returns>A valid python script</returns>
        public override string GenerateScript(CreateEllipseCommandInitializer initializer)
        {
            StringBuilder str = new StringBuilder();
            IPlane sectionPlane = InteractionWindow.ActiveWindow.SectionPlane;
            // Only the UV parameters of the projection are kept; the start vertex's distance from
            // the plane is dropped.
            ParamUV origin = sectionPlane.ProjectPoint(initializer.StartVertex).Param;
            // A plane through the world origin with the section plane's normal lets each axis
            // direction be projected as the point at its tip, so the UV result is not shifted by
            // where the section plane lies.
            Plane plane = new Plane(Point3D.Origin, sectionPlane.DirZ);
            ISurfaceEvaluation majorPoint = plane.ProjectPoint(new Point3D(initializer.MajorAxis.Direction.X, initializer.MajorAxis.Direction.Y, initializer.MajorAxis.Direction.Z));
            ISurfaceEvaluation minorPoint = plane.ProjectPoint(new Point3D(initializer.MinorAxis.Direction.X, initializer.MinorAxis.Direction.Y, initializer.MinorAxis.Direction.Z));

            str.AppendLine(string.Format(CultureInfo.InvariantCulture, "origin = {0}",
                ScriptingHelper.GenerateCodeForParameter(Commands.Point2D.Create(origin.U, origin.V))));
            str.AppendLine(string.Format(CultureInfo.InvariantCulture, "majorDir = {0}",
                ScriptingHelper.GenerateCodeForParameter(Geometry.DirectionUV.Create(majorPoint.Param.U, majorPoint.Param.V))));
            str.AppendLine(string.Format(CultureInfo.InvariantCulture, "minorDir = {0}",
                ScriptingHelper.GenerateCodeForParameter(Geometry.DirectionUV.Create(minorPoint.Param.U, minorPoint.Param.V))));
            str.AppendLine(string.Format(CultureInfo.InvariantCulture, "result = SketchEllipse.Create(origin, majorDir, minorDir, {0}, {1})", 
                ScriptingHelper.GenerateCodeForLength(initializer.MajorAxis.Magnitude), ScriptingHelper.GenerateCodeForLength(initializer.MinorAxis.Magnitude)));

            return str.ToString();        
        }

    }    
}
