namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// The values count from zero in order, and no member sets its own value.
/// </summary>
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
