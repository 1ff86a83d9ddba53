/*
 * Turns the recorded active selection into a selection expression, preferring evaluated items over
 * points and falling back to Selection.Empty() when both are null or empty.
 */
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class InsertActiveSelection : ScriptGenerator<InsertSelectionScripter>
    {
        public override string GenerateScript(InsertSelectionScripter scripter)
        {
            if (scripter.SelectionEvals != null && scripter.SelectionEvals.Count > 0)
            {
                return ScriptingHelper.GenerateSelection(scripter.SelectionEvals, scripter.Mode);
            }

            else if (scripter.SelectionPoints != null && scripter.SelectionPoints.Count > 0)
            {
                // The points are turned into a list and passed with both extra flags false.
                return ScriptingHelper.GenerateSelection(scripter.SelectionPoints.ToList(), scripter.Mode, false, false);
            }

            return "Selection.Empty()";
        }
    }
}
