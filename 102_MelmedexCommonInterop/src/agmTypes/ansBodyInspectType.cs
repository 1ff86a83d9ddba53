namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Powers of two from 1 to 16, combinable into a mask of up to 31.
/// </summary>
public enum ansBodyInspectType
{
    BINSPECT_FACE_CONSISTENCY = 1,
    BINSPECT_ADJ_FACE_CONSISTENCY = 2,
    BINSPECT_PART_GEOM = 4,
    BINSPECT_NOMINAL_GEOM = 8,
    BINSPECT_MODEL = 16,
}
