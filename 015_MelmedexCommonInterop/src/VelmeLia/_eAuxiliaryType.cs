/*
 * Lists auxiliary component kinds: 0 to 2 select node groupings, and 3 to 8 select element
 * groupings.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eAuxiliaryType
    {
        kCornerNodeComponent = 0,
        kMidsideNodeComponent = 1,
        kAllNodesComponent = 2,
        kNoDElementsComponent = 3,
        k0DElementsComponent = 4,
        k1DElementsComponent = 5,
        k2DElementsComponent = 6,
        k3DElementsComponent = 7,
        kAllElementsComponent = 8
    }
}
