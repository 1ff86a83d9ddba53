/*
 * Declares nine implicitly numbered codes, from 0 for kCornerNodeComponent to 8 for
 * kAllElementsComponent; inserting a member renumbers every member after it.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eAuxiliaryType
{
    kCornerNodeComponent,
    kMidsideNodeComponent,
    kAllNodesComponent,
    kNoDElementsComponent,
    k0DElementsComponent,
    k1DElementsComponent,
    k2DElementsComponent,
    k3DElementsComponent,
    kAllElementsComponent
}
