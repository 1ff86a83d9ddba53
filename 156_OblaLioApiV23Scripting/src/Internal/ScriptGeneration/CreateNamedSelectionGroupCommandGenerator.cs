/*
 * Records the creation or replacement of a named selection. GeneratePreScript reads the primary
 * and secondary selection of the active window's design context rather than the initializer, and
 * keeps both as selection expressions. GenerateScript assigns them to primarySelection and
 * secondarySelection and then calls NamedSelection.Create, or NamedSelection.Replace when the
 * initializer names a group to replace. Because the selection is captured in the first pass, the
 * script shows the selection as it stood when GeneratePreScript ran.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;


namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class CreateNamedSelectionGroupCommandGenerator :
        ScriptGenerator<CreateNamedSelectionGroupCommandInitializer>
    {
        private string _primary;
        private string _secondary;

        public override void GeneratePreScript(CreateNamedSelectionGroupCommandInitializer initializer)
        {
            var points = ((IHasSelection)InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>()).SelectionPoints;
            var secondaryPoints = ((IHasSelection)InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>()).SecondarySelectionPoints;

            _primary = ScriptingHelper.GenerateSelection(points.Cast<ISelectionPoint>().ToList());
            _secondary = ScriptingHelper.GenerateSelection(secondaryPoints.Cast<ISelectionPoint>().ToList());
        }


        public override string GenerateScript(CreateNamedSelectionGroupCommandInitializer initializer)
        {
            var sb = new StringBuilder();

            // A null ToReplace means a new group is created; otherwise the existing group is
            // replaced by its name.
            if (initializer.ToReplace == null)
            {
                sb.AppendFormat("primarySelection = {0}\n", _primary);
                sb.AppendFormat("secondarySelection = {0}\n", _secondary);
                // When UseRootPart is true no part argument is written; otherwise the active part
                // location is passed as a third argument after the two selections.
                sb.AppendFormat("result = NamedSelection.Create(primarySelection, secondarySelection{0})\n", 
                    initializer.UseRootPart ? string.Empty :
                    ", " + ScriptingHelper.GenerateCodeForParameter(PartLocation.Active));
            }
            else
            {
                sb.AppendFormat("primarySelection = {0}\n", _primary);
                sb.AppendFormat("secondarySelection = {0}\n", _secondary);
                // The name is put between quotes with its quotes and backslashes escaped.
                sb.AppendFormat("result = NamedSelection.Replace(\"{0}\", primarySelection, secondarySelection)\n", EscapeName(initializer.ToReplace.Name));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, so the backslash added in front of
        /// each quote is not doubled again; a null name stays null.
        /// </summary>
        private static string EscapeName(string name)
        {
            return name == null ? null : name.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
