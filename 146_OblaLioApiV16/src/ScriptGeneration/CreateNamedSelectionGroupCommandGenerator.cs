/*
 * Records the creation or replacement of a named selection group as script text. The selection is
 * read from the active window's design context at generation time, not from the initializer, and
 * both the primary and the secondary selection points are written to script variables before the
 * final call. Whether the initializer names a group to replace decides between a Create call and a
 * Replace call that passes the existing name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class CreateNamedSelectionGroupCommandGenerator : ScriptGenerator<CreateNamedSelectionGroupCommandInitializer>
    {
        public void GeneratePreScript(RenameCommandInitializer initializer)
        {
        }

        public override string GenerateScript(CreateNamedSelectionGroupCommandInitializer initializer)
        {
            // Both collections come from the same active context, so an active window with a
            // design context must exist when the script is generated.
            ICollection<SelectionPoint> primarySelectionPoints = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().SelectionPoints;
            ICollection<SelectionPoint> secondarySelectionPoints = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().SecondarySelectionPoints;
            StringBuilder command = new StringBuilder();
            // With no group to replace, Create is called; the part location argument is added only
            // when UseRootPart is false, so the root-part case yields a two-argument call.
            if (initializer.ToReplace == null)
            {
                command.AppendFormat("primarySelection = {0}\n",
                    ScriptingHelper.GenerateSelection(primarySelectionPoints.Cast<ISelectionPoint>().ToList(), null, false));
                command.AppendFormat("secondarySelection = {0}\n",
                    ScriptingHelper.GenerateSelection(secondarySelectionPoints.Cast<ISelectionPoint>().ToList(), null, false));
                command.AppendFormat("result = NamedSelection.Create(primarySelection, secondarySelection{0})\n",
                    (initializer.UseRootPart ? string.Empty : ", " + ScriptingHelper.GenerateCodeForParameter(Scripting.Commands.PartLocation.Active)));
            }
            else
            {
                command.AppendFormat("primarySelection = {0}\n",
                    ScriptingHelper.GenerateSelection(primarySelectionPoints.Cast<ISelectionPoint>().ToList(), null, false));
                command.AppendFormat("secondarySelection = {0}\n",
                    ScriptingHelper.GenerateSelection(secondarySelectionPoints.Cast<ISelectionPoint>().ToList(), null, false));
                // The name is quoted with backslashes and double quotes escaped, so the
                // recorded script line stays well formed.
                command.AppendFormat("result = NamedSelection.Replace(\"{0}\", primarySelection, secondarySelection)\n", EscapeName(initializer.ToReplace.Name));
            }
            return command.ToString();
        }

        /// <summary>
        /// A null name is returned unchanged. Backslashes are doubled before quotes are escaped, so
        /// a"b becomes a\"b and the backslash added for the quote is not doubled again.
        /// </summary>
        private static string EscapeName(string name)
        {
            return name == null ? name : name.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
