/*
 * Builds the PowerSelectOptions argument for power-selection scripts: True when the search covers
 * all bodies or no body is found, otherwise False plus a selection of the bodies to search.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Inference;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class PowerSelectionScriptGeneratorHelper
    {
        public static string GenerateSearchInfoScript(SearchInfo info, ICollection<IEvaluation> seedItems)
        {
            return GenerateSearchInfoScript(info, seedItems, false);
        }

        public static string GenerateSearchInfoScript(SearchInfo info, ICollection<IEvaluation> seedItems, bool bySeed)
        {
            if (info.SearchAllBodiesScripting)
            {
                return "PowerSelectOptions(True)";
            }

            if (bySeed)
            {
                return info.OtherBodiesScripting?.Count > 0 ? string.Format("PowerSelectOptions(False, {0})", ScriptingHelper.GenerateSelection(info.OtherBodiesScripting)) : "PowerSelectOptions(False)";
            }

            // Seeds whose parent is an INominalBody add that body, null seeds are skipped and
            // duplicates stay: two faces of body A plus scripted body B give A, A, B. A null
            // seedItems throws from Where.
            var otherBodies = seedItems.Where(s => s != null && s.Parent is INominalBody).Select(s=>s.Parent as INominalBody).ToList();
            if (info.OtherBodiesScripting != null)
            {
                otherBodies.AddRange(info.OtherBodiesScripting);
            }

            return otherBodies.Count == 0 ? "PowerSelectOptions(True)" : string.Format("PowerSelectOptions(False, {0})", ScriptingHelper.GenerateSelection(otherBodies));
        }
    }
}
