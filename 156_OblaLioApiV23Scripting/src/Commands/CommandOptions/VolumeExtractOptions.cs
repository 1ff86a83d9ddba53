/*
 * Plain settings for volume extraction: a seed location on a surface plus three switches. No
 * constructor sets values, so the flags start false and SeedPoint keeps its type's default until a
 * script assigns it.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class VolumeExtractOptions
    {
        [LocalizedParameter("SeedPoint", "ScriptSeedPoint")]
        public SurfaceEvaluation SeedPoint { get; set; }

        [LocalizedParameter("MergeCreatedVolume", "ScriptMergeCreatedVolume")]
        public bool MergeCreatedVolume { get; set; }

        [LocalizedParameter("ImprintCappingEdges", "ScriptImprintCappingEdges")]
        public bool ImprintCappingEdges { get; set; }

        [LocalizedParameter("CreateShareTopology", "ScriptCreateShareTopology")]
        public bool CreateShareTopology { get; set; }
    }
}
