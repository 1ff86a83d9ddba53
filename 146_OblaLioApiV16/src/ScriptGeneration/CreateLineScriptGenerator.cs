/*
 * Turns a datum-line command's settings into a one-line script that calls DatumLineCreator.Create
 * with the line's origin and direction, each rendered as script code by ScriptingHelper, followed
 * by the initializer's Select value as string.Format writes it.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class CreateLineScriptGenerator : ScriptGenerator<CreateDatumLineCommandInitializer>
    {
        /// <inheritdoc/>
        public override string GenerateScript(CreateDatumLineCommandInitializer initializer)
        {
            Point3D origin = initializer.Line.Origin;
            Direction direction = initializer.Line.Direction;
            return string.Format("result = DatumLineCreator.Create({0},{1},{2})",
                ScriptingHelper.GenerateCodeForParameter(origin),
                ScriptingHelper.GenerateCodeForParameter(direction),
                initializer.Select);
        }
    }
}
