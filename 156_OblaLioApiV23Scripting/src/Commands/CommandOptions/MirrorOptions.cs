/*
 * Mirror options; the constructor turns MergeObjects and CreateRelationships on, so both start
 * true instead of the bool default of false.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class MirrorOptions
    {
        public MirrorOptions()
        {
            MergeObjects = true;
            CreateRelationships = true;
        }

        [LocalizedParameter("MergeObjects", "ScriptMergeObjects")]
        public bool MergeObjects { get; set; }

        [LocalizedParameter("CreateRelationships", "ScriptCreateRelationships")]
        public bool CreateRelationships { get; set; }
    }
}
