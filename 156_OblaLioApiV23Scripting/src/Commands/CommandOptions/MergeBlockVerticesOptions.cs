/*
 * Settings for merging block vertices: a merge tolerance and four behaviour flags. With no
 * constructor, MergeTolerance starts at 0 and every flag starts false, so any other value must be
 * assigned explicitly.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class MergeBlockVerticesOptions
    {
        [ValueParameter("ProximityMinimumSize",ScriptValueType.Number, double.MinValue, double.MaxValue, true, "ScriptProximityMinimumSize")]
        public double MergeTolerance { get; set; }

        [LocalizedParameter("MergeToAverage", "ScriptMergeToAverage")]
        public bool MergeToAverage { get; set; }

        [LocalizedParameter("DeleteBlockVertices", "ScriptDeleteVertices")]
        public bool DeleteBlockVertices { get; set; }

        [LocalizedParameter("DoCollapse", "ScriptDoCollapse")]
        public bool DoCollapse { get; set; }

        [LocalizedParameter("PropagateMerge", "ScriptPropagateMerge")]
        public bool PropagateMerge { get; set; }


    }
}
