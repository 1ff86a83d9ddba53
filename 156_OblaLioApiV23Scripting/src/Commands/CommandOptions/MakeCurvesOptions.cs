/*
 * Options for making curves add ImprintAsEdges, off by default, to the ExtendIntersections flag
 * inherited from CombineOptions.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class MakeCurvesOptions : CombineOptions
    {
        public MakeCurvesOptions()
        {
            ImprintAsEdges = false;
        }

        [LocalizedParameter("ImprintAsEdges", "ScriptImprintAsEdges")]
        public bool ImprintAsEdges { get; set; }
    }
}
