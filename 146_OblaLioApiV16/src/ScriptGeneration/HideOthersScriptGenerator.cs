using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using IComponent = OblaLio.IComponent;
    /// <summary>
    /// Records hide-others for the current selection, or for a single preselected component.
    /// </summary>
    public class HideOthersScriptGenerator : ScriptGenerator<HideOthersCommandInitializer>
    {
        public override string GenerateScript(HideOthersCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            // A preselected component becomes the whole selection, and the evaluated items are
            // ignored.
            if(initializer.PreselectionEval is IComponent)
            {
                //Old behavior was to show everything other then this component,
                //given that the new behavior is to show everything except what
                //is selected I am preserving the old behavior here.
                sb.AppendLine(string.Format("selection = {0}",
                    new System.Collections.ObjectModel.Collection<IEvaluation>() {
                        initializer.PreselectionEval                                    
                    }.GenerateSelection()));
            }
            else
            {
                Set<IEvaluation> selection = new Set<IEvaluation>(initializer.Evals);
                sb.AppendLine(string.Format("selection = {0}", selection.GenerateSelection()));
            }
            sb.AppendLine(string.Format("ViewHelper.HideOthers(selection)"));
            return sb.ToString();
        }
    }
}
