/*
 * Records a datum-origin command as one script line that rebuilds the frame from its origin and
 * its X and Y directions, each rendered as script code by ScriptingHelper. Only these three values
 * of the frame are written, and no Select value is passed.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class CreateOriginScriptGenerator : ScriptGenerator<CreateOriginCommandInitializer>
    {
        /// <inheritdoc/>
        public override string GenerateScript(CreateOriginCommandInitializer initializer)
        {
            var origin = initializer.Frame.Origin;
            var dirX = initializer.Frame.DirX;
            var dirY = initializer.Frame.DirY;

            return string.Format("result = DatumOriginCreator.Create({0}, {1}, {2})",
                ScriptingHelper.GenerateCodeForParameter(origin),
                ScriptingHelper.GenerateCodeForParameter(dirX),
                ScriptingHelper.GenerateCodeForParameter(dirY));
        }
    }
}
