namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// There are no explicit values, so members take 0 to 4 by position, and reordering renumbers them.
/// </summary>
public enum ansBodySharedTopo
{
    ANS_BODY_SHAREDTOPO_INHERIT_PART,
    
    ANS_BODY_SHAREDTOPO_AUTO,
    
    ANS_BODY_SHAREDTOPO_EDGEJOINTS,
    
    ANS_BODY_SHAREDTOPO_IMPRINTS,
    
    ANS_BODY_SHAREDTOPO_NONE,
}
