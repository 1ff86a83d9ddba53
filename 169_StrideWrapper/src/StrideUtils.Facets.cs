using System.Collections.Generic;
using OblaLio.Modeler;

/// <summary>
/// Stand-in for the Stride kernel's facet update of a lightweight body: the kernel is not here, so
/// no body's facets are replaced.
/// </summary>
public partial class StrideUtils
{
    /// <summary>
    /// Gives the faces of the Stride body the facets of their display infos, the body's edge keys
    /// mapped to the Stride edge keys; false when the kernel could not do it.
    /// </summary>
    public static bool UpdateBodyFacets(ISolidBody strideBody, Dictionary<IFace, IFaceInfo> faceInfos, Dictionary<int, int> edgeKeyMap)
    {
        return false;
    }
}
