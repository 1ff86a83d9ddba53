/*
 * Records a Make Shell run as script text. GeneratePreScript builds one selection expression from
 * the initializer's selection points and stores it in _selection. GenerateScript returns null
 * unless recording is enabled. Otherwise it assigns that expression to a selection variable and
 * emits one Shell call using the offset and, when present, the command info name.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class ShellScriptGenerator : ScriptGenerator<MakeShellCommandInitializer>
    {
        /// <summary>
        /// Left unchanged when SelectionPoints is null, because GeneratePreScript returns before
        /// assigning it.
        /// </summary>
        private string _selection;

        public override void GeneratePreScript(MakeShellCommandInitializer initializer)
        {
            if (initializer.SelectionPoints == null)
                return;

            List<ISelectionPoint> points = new List<ISelectionPoint>();
            if (initializer.SelectionPoints != null)
            {
                foreach (SelectionPoint selectionPoint in initializer.SelectionPoints)
                {
                    points.Add(selectionPoint);
                }
            }

            _selection = ScriptingHelper.GenerateSelection(points, null, false, false);
        }

        public override string GenerateScript(MakeShellCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            StringBuilder scriptString = new StringBuilder();
            scriptString.AppendFormat("selection = {0}\n", _selection);
            ICommandInfo commandInfo = initializer.CommandInfo;
            // Either empty or the name with a leading comma, so it can follow the offset argument
            // directly. For a name X, the call ends in ", X)".
            string object_str = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
            // A non-null NomBody selects ShellBodies. Otherwise RemoveFaces is written with the
            // same arguments.
            scriptString.AppendFormat(
                initializer.NomBody != null
                    ? "result = Shell.ShellBodies(selection, {0}{1})\n"
                    : "result = Shell.RemoveFaces(selection, {0}{1})\n",
                ScriptingHelper.GenerateCodeForLength(initializer.Offset),
                object_str);

            return scriptString.ToString();
        }
    }
}
