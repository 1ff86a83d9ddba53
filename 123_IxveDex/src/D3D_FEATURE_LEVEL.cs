/// <summary>
/// Stands in for Direct3D's feature level (D3D_FEATURE_LEVEL, d3dcommon.h), which the native device passes to
/// D3D11CreateDevice by pointer only; no level is named here.
/// </summary>
internal enum D3D_FEATURE_LEVEL
{
}
