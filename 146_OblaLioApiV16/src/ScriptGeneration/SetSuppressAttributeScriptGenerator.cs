/*
 * Produces a two-line script: the initializer's selection points as a selection, then
 * ViewHelper.SetSuppressForPhysics with the Suppress value.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class SetSuppressAttributeScriptGenerator : ScriptGenerator<SetSuppressAttributeCommandInitializer>
    {
        public override string GenerateScript(SetSuppressAttributeCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
           
            List<ISelectionPoint> items = new List<ISelectionPoint>();
            // A null SelectionPoints gives an empty list, so the selection line is still written,
            // generated from no items.
            if(initializer.SelectionPoints != null)
            {
                foreach(SelectionPoint point in initializer.SelectionPoints)
                {
                    items.Add(point);
                }
            }

            sb.AppendLine(string.Format("selection = {0}", items.GenerateSelection(false)));
            // Suppress is inserted in its default string form, with no further formatting.
            sb.AppendLine(string.Format("ViewHelper.SetSuppressForPhysics(selection, {0})", initializer.Suppress));            
            return sb.ToString();
        }
    }
}
