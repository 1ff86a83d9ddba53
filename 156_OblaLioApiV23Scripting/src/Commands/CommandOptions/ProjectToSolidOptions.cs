/*
 * Four switches control projection onto a solid: extending target faces, projecting through
 * solids, extending projected edges and projecting silhouette edges. The constructor sets each to
 * false, which matches the bool default, so all four are off until a script changes them.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class ProjectToSolidOptions
    {
        public ProjectToSolidOptions()
        {
            ExtendTargetFaces = false;
            ProjectThroughSolids = false;
            ExtendProjectedEdges = false;
            ProjectSilhouetteEdges = false;
        }

        [LocalizedParameter("ExtendTargetFaces", "ScriptExtendTargetFaces")]
        public bool ExtendTargetFaces { get; set; }
        [LocalizedParameter("ProjectThroughSolids", "ScriptProjectThroughSolids")]
        public bool ProjectThroughSolids { get; set; }
        [LocalizedParameter("ExtendProjectedEdges", "ScriptExtendProjectedEdges")]
        public bool ExtendProjectedEdges { get; set; }
        [LocalizedParameter("ProjectSilhouetteEdges", "ScriptProjectSilhouetteEdges")]
        public bool ProjectSilhouetteEdges { get; set; }

    }
}
