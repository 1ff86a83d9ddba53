/*
 * Records a scale command as script text. GeneratePreScript caches only the selection expression,
 * without a variable name. GenerateScript wraps it in a selection line, adds preserveHoles, and
 * picks one Scale.Execute form. The forms are directional, non-uniform or uniform. GenerateScript
 * does not check the recording state.
 */
namespace OblaLio.Api.V16.ScriptGeneration
{
    using OblaLio.Api.Scripting;
    using OblaLio.Api.V16.Scripting.Internal;
    using OblaLio.Commands.Pull3D;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;
    using System.Collections.Generic;

    public class ScaleScriptGenerator : ScriptGenerator<ScaleCommandInitializer>
    {
        public override void GeneratePreScript(ScaleCommandInitializer initializer)
        {
            // When Objects is null, _selectionString is left unchanged. It then keeps null or text
            // from an earlier command.
            if (initializer.Objects != null)
            {
                List<ISelectionPoint> items = new List<ISelectionPoint>();
                if (initializer.Objects != null)
                {
                    foreach (SelectionPoint point in initializer.Objects)
                    {
                        items.Add(point);
                    }
                }
                this._selectionString = ScriptingHelper.GenerateSelection(items, null, false);
            }
        }

        public override string GenerateScript(ScaleCommandInitializer initializer)
        {
            // A null _selectionString is formatted as empty text, which gives "selection = " with
            // nothing after it.
            string str = string.Format("selection = {0}\n", this._selectionString);
            str = str + string.Format("preserveHoles = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.PreserveHoles));
            // A direction takes precedence. Its form passes origin, direction and factor, and
            // initializer.Scale is ignored.
            if (initializer.Direction.HasValue)
            {
                return (str + string.Format("result = Scale.Execute(selection, {0}, {1}, {2}, preserveHoles)\n", ScriptingHelper.GenerateCodeForParameter(initializer.Origin), ScriptingHelper.GenerateCodeForParameter(initializer.Direction), ScriptingHelper.GenerateCodeForParameter(initializer.ScaleFactor)));
            }
            // With no direction and a non-identity NonUniformScale, the frame and per-axis scale
            // are written and Origin and ScaleFactor are ignored.
            if (initializer.Scale != NonUniformScale.Identity)
            {
                return (str + string.Format("result = Scale.Execute(selection, {0}, {1}, preserveHoles)\n", ScriptingHelper.GenerateCodeForParameter(initializer.Scale.Frame), ScriptingHelper.GenerateCodeForParameter(initializer.Scale.Scale)));
            }
            // Fallback for a uniform scale: the origin and a single factor.
            return (str + string.Format("result = Scale.Execute(selection, {0}, {1}, preserveHoles)\n", ScriptingHelper.GenerateCodeForParameter(initializer.Origin), ScriptingHelper.GenerateCodeForParameter(initializer.ScaleFactor)));
        }

        /// <summary>
        /// Holds the bare selection expression, with no "selection =" prefix.
        /// </summary>
        private string _selectionString;
    }
}
