/*
 * Records a shell command. GeneratePreScript builds one untokenized selection expression from the
 * initializer's points, and GenerateScript assigns it to a script variable before calling a shell
 * operation with the formatted offset.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class ShellScriptGenerator : ScriptGenerator<MakeShellCommandInitializer>
    {
        /// <summary>
        /// Holds the selection expression from GeneratePreScript. It stays null when
        /// SelectionPoints is null.
        /// </summary>
        private string _selection;

        public override void GeneratePreScript(MakeShellCommandInitializer initializer)
        {
            if (initializer.SelectionPoints != null)
            {
                List<ISelectionPoint> sel = new List<ISelectionPoint>();

                if (initializer.SelectionPoints != null)
                {
                    foreach (SelectionPoint point in initializer.SelectionPoints)
                        sel.Add(point);
                }

                // Uses shouldTokenize: false, which the shrinkwrap generator also passes for its
                // selections.
                _selection = ScriptingHelper.GenerateSelection(sel, shouldTokenize: false);
            }
        }

        public override string GenerateScript(MakeShellCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            StringBuilder result = new StringBuilder();
            // Lines end in "\n" explicitly because AppendFormat adds no line break.
            result.AppendFormat("selection = {0}\n", _selection);
            // A non-null NomBody selects ShellBodies. Otherwise the selection is treated as faces
            // to remove with RemoveFaces. Both receive the offset as a length.
            result.AppendFormat(initializer.NomBody != null ? "result = Shell.ShellBodies(selection, {0})\n" : "result = Shell.RemoveFaces(selection, {0})\n", ScriptingHelper.GenerateCodeForLength(initializer.Offset));
            return result.ToString();
        }
    }
}
