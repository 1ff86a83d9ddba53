/*
 * Carries the scripting options for facet splitting: a datum selection that starts null and two
 * capping flags that start false.
 */
using Selection = OblaLio.Api.V23.Scripting.Selection;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FacetSplitOptions
    {
        [OblaLio.Scripting.LocalizedParameterAttribute("Cap", "ScriptCap")]
        public bool Cap
        {
            get;
            set;
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("CapWithInteriorPoints", "ScriptCapWithInteriorPoints")]
        public bool CapWithInteriorPoints
        {
            get;
            set;
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("SplitDatum", "ScriptSplitDatum")]
        public Selection.ISelection SplitDatum
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing here relates CapWithInteriorPoints to Cap, so a script can set either one true
        /// while the other stays false.
        /// </summary>
        public FacetSplitOptions()
        {
            Cap = false;
            CapWithInteriorPoints = false;
            SplitDatum = null;
        }
    }
}
