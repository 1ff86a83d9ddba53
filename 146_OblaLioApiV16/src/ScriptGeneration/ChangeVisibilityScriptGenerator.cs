/*
 * Builds a three-line script that shows or hides objects: a selection from the initializer's
 * evaluations, a visibility type, and a ViewHelper.SetObjectVisibility call that takes both.
 */
using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class ChangeVisibilityScriptGenerator : ScriptGenerator<ChangeObjectVisibilityCommandInitializer>
    {
        public override string GenerateScript(ChangeObjectVisibilityCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            Set<IEvaluation> selection = new Set<IEvaluation>(initializer.Evals);
            sb.AppendLine(string.Format("selection = {0}", selection.GenerateSelection()));
            // True maps to Show and false to Hide, and a null Visible falls back to Show.
            VisibilityType vType = (initializer.Visible.HasValue) ?
                (initializer.Visible.Value ? VisibilityType.Show : VisibilityType.Hide) :
                VisibilityType.Show;
            sb.AppendLine(string.Format("vType = {0}", vType.GenerateCodeForParameter()));
            // The view argument is appended only when InSelectedView is true; otherwise the line
            // is just "ViewHelper.SetObjectVisibility(selection, vType)".
            sb.AppendLine(string.Format("ViewHelper.SetObjectVisibility(selection, vType{0})",
                                        initializer.InSelectedView ? ", " + initializer.InSelectedView.GenerateCodeForParameter() : string.Empty));
            return sb.ToString();
        }
    }
}
