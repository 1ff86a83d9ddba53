/*
 * Turns a recorded draw-box action into a script line that creates a block body. When no scripting
 * context exists or recording is off, it returns null so nothing is recorded. Otherwise it writes
 * a BlockBody.Create call that uses the box corners and force-add extrusion.
 */
using System;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;
namespace OblaLio.Api.V16.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class CreateBlockScriptGenerator : ScriptGenerator<DrawBoxInitializer>
    {
        #region Public Methods
        public override String GenerateScript(DrawBoxInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled) return null;
            // The base is a square of side Width centred on the origin, and it rises from z 0 to
            // Height: Width 4 and Height 3 give corners (-2, -2, 0) and (2, 2, 3).
            OblaLio.Geometry.Point3D minPoint = new OblaLio.Geometry.Point3D(-initializer.Width / 2d, -initializer.Width / 2d, 0);
            OblaLio.Geometry.Point3D maxPoint = new OblaLio.Geometry.Point3D(initializer.Width / 2d, initializer.Width / 2d, initializer.Height);
            String result = "result = BlockBody.Create(" + ScriptingHelper.GenerateCodeForParameter(minPoint) + ", " + ScriptingHelper.GenerateCodeForParameter(maxPoint) + ", " + "ExtrudeType.ForceAdd" + ")" + "\n";
            return result;
        }
        #endregion
    }
}
