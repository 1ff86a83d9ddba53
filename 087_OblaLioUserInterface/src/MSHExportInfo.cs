/*
 * Describes one mesh export: the target file path, the mesh body name, and a map from group name
 * to group details. Each group names a face zone and an edge zone and can carry sets of facet and
 * edge indices; names start empty and the map starts with no entries.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    public class MSHExportGroupInfo
    {
        public MSHExportGroupInfo()
        {
            FaceZoneNameId = string.Empty;
            EdgeZoneNameId = string.Empty;
            // Both index sets start null rather than empty, so code that reads them must check for
            // null first.
            FacetIndices = null;
            EdgeIndices = null;
        }
        public string FaceZoneNameId { get; set; }
        public string EdgeZoneNameId { get; set; }
        public HashSet<int> FacetIndices { get; set; }
        public HashSet<int> EdgeIndices { get; set; }
    }

    public class MSHExportInfo
    {
        public MSHExportInfo()
        {
            MeshFilePath = string.Empty;
            MeshBodyName = string.Empty;
            MeshGroupNameToGroupInfoMap = new Association<string, MSHExportGroupInfo>();
        }
        public string MeshFilePath { get; set; }
        public string MeshBodyName { get; set; }
        public Association<string, MSHExportGroupInfo> MeshGroupNameToGroupInfoMap { get; set; }
    }
}
