/*
 * Produces a two-line script: the initializer's selection points as a selection, then
 * ViewHelper.LockBodies with a flag that is True only for the Active lock type.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class LockBodiesScriptGenerator : ScriptGenerator<LockBodiesCommandInitializer>
    {
        public override string GenerateScript(LockBodiesCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            
            List<ISelectionPoint> items = new List<ISelectionPoint>();
            // A null SelectionPoints gives an empty list, so the selection line is still written,
            // generated from no items.
            if (initializer.SelectionPoints != null)
            {
                foreach (SelectionPoint point in initializer.SelectionPoints)
                {
                    items.Add(point);
                }
            }
            
            sb.AppendLine(string.Format("selection = {0}", items.GenerateSelection(false)));
            bool boolResult = (initializer.LockType == ModificationLockType.Active ? true : false);
            // A bool formats as "True" or "False", the script's boolean literals; any lock type
            // other than Active yields False.
            sb.AppendLine(string.Format("ViewHelper.LockBodies(selection, {0})", boolResult));
            return sb.ToString();
        }
    }
}
