namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Laid out in field order: wszName as a raw pointer, dSecData inline as exactly ten doubles, and
/// pCSProfile embedded by value.
/// </summary>
public struct ansCSDefinition
{
    public nint wszName;
    public crossSectionType eCSType;
    public int nCSIdentifier;
    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 10)]
    public double[] dSecData;
    public ansCSProfile pCSProfile;
}
