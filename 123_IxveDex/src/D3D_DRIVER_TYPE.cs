/// <summary>
/// Stands in for Direct3D's driver type (D3D_DRIVER_TYPE, d3dcommon.h), which the native device passes to
/// D3D11CreateDevice; no type is named here.
/// </summary>
internal enum D3D_DRIVER_TYPE
{
}
